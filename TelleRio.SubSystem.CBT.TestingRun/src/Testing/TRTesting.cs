/*
 * A testing as used at run time. Identity, name, code, using state, effective time range and
 * version sequence come from the constructor, while AttrVals and Exam are set afterwards.
 * IsEnabled and IsEffectived answer whether it may be used.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Assessment;
using TelleRio.SubSystem.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
    /// <summary>
    /// 运行中的测试（考场）：属于一个考试，在有效时间范围内启用，带版本序号。
    /// </summary>
    public class TRTesting : CBTTestingBase
    {
        /// <summary>
        /// 只有SID有意义的测试：时间为空值，文本为空，状态为未用。
        /// </summary>
        public static TRTesting MakeWithSID(String testingSID)
        {
            // IsEnabled is false for such a testing because its state is UnUsed, and Exam stays
            // null, so GetExamSID returns null.
            return new TRTesting(testingSID, DateTimeValue.Empty, null, null, UsingStateValue.UnUsed,
                DateTimeValue.Empty, DateTimeValue.Empty, 0);
        }

        public TRTesting(String sid, DateTime createTime, String name, String code, UsingStateValue usingState,
            DateTime effectiveBeginTime, DateTime effectiveEndTime, Int32 versionSeq)
        {
            SID = sid;
            CreateTime = createTime;
            Name = name;
            Code = code;
            UsingState = usingState;
            EffectiveTimeRange = new DateTimeRange(effectiveBeginTime, effectiveEndTime);
            VersionSeq = versionSeq;
        }

        public String SID { get; set; }

        public DateTime CreateTime { get; set; }

        public String Name { get; set; }

        public String Code { get; set; }

        public String AttrVals { get; set; }

        public UsingStateValue UsingState { get; set; }

        public DateTimeRange EffectiveTimeRange { get; set; }

        public Int32 VersionSeq { get; set; }

        public TRExam Exam { get; set; }

        public String GetExamSID()
        {
            // Null until Exam is assigned, since the constructor never sets it.
            return (Exam == null) ? null : Exam.SID;
        }

        public override String GetSID()
        {
            return SID;
        }

        public override String GetName()
        {
            return Name;
        }

        public override String GetCode()
        {
            return Code;
        }

        public Boolean IsEnabled()
        {
            // Only Enabled counts; UnUsed and every other state give false.
            return UsingState == UsingStateValue.Enabled;
        }

        /// <summary>
        /// 给定时间是否在有效时间范围内。
        /// </summary>
        public Boolean IsEffectived(DateTime time)
        {
            // Boundary handling, such as whether the end time is included, is decided by
            // CBTEffectiveTime.IsEffectived.
            return CBTEffectiveTime.IsEffectived(EffectiveTimeRange, time);
        }
    }
}

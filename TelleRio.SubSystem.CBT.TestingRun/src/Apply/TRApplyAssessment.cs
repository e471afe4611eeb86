/*
 * Represents one application to take an assessment: who applies, in which testing, when, in what
 * using state and with what time limit. There are two factory methods. One creates a new enabled
 * application with a fresh SID and the current local time; the other creates a placeholder that
 * carries only a SID.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    /// <summary>
    /// 评估申请：申请者（会话或考生）在一个测试中对一个评估的一次作答，带计时上限。
    /// </summary>
    public class TRApplyAssessment
    {
        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        /// <summary>
        /// 新建启用状态的评估申请（新SID，当前时间）。
        /// </summary>
        public static TRApplyAssessment MakeEnableAssessment(TRTesting testing, string owner, string assessmentSID, TimeValue timingMaxDuration)
        {
            // Testing is set through an object initializer because the constructor has no
            // parameter for it; DateTime.Now gives local time.
            return new TRApplyAssessment(MakeSID(), DateTime.Now, owner, assessmentSID, UsingStateValue.Enabled, timingMaxDuration)
            {
                Testing = testing
            };
        }

        /// <summary>
        /// 只有SID有意义的评估申请。
        /// </summary>
        public static TRApplyAssessment MakeWithSID(string applyAssessmentSID)
        {
            // The other fields get neutral values: DateTime.MinValue, a null owner and assessment,
            // the UnUsed state, an empty time limit and no testing.
            return new TRApplyAssessment(applyAssessmentSID, DateTime.MinValue, null, null, UsingStateValue.UnUsed, TimeValue.Empty);
        }

        public TRApplyAssessment(string sid, DateTime createTime, string owner, string assessmentSID,
            UsingStateValue usingState, TimeValue timingMaxDuration)
        {
            SID = sid;
            CreateTime = createTime;
            Owner = owner;
            AssessmentSID = assessmentSID;
            UsingState = usingState;
            TimingMaxDuration = timingMaxDuration;
        }

        public string SID { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        /// <summary>
        /// 申请者SID
        /// </summary>
        public string Owner { get; protected set; }

        public string AssessmentSID { get; protected set; }

        public UsingStateValue UsingState { get; set; }

        public TimeValue TimingMaxDuration { get; set; }

        public TRTesting Testing { get; set; }

        public string GetTestingSID()
        {
            // Returns null when no testing is attached, as is the case for instances made by
            // MakeWithSID.
            return (Testing == null) ? null : Testing.SID;
        }
    }
}

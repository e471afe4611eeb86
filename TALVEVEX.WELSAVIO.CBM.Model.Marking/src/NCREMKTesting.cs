/*
 * Describes a marking test by its id, name and code, the SID of the related test plan, its exam,
 * and its settings. MakeWithSID and the three-argument constructor always create an empty
 * NCREMKTestingSetting, while the parameterless constructor leaves TestingSetting null. The
 * accessor methods return null instead of failing when the exam is unset.
 */
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKTesting
    {
        public NCREMKTesting()
        {
        }

        public NCREMKTesting(string sid, string name, string code)
        {
            this.SID = sid;
            this.Name = name;
            this.Code = code;
            this.TestingSetting = new NCREMKTestingSetting();
        }

        /// <summary>
        /// This produces a testing that carries only its SID, with a null name and code and a fresh
        /// settings object, and it is used to match or refer to a testing by id alone.
        /// </summary>
        public static NCREMKTesting MakeWithSID(string mkTestingSID)
        {
            return new NCREMKTesting(mkTestingSID, null, null);
        }

        /// <summary>
        /// 阅卷考试的标识
        /// </summary>
        public string SID
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考试的名称
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// 阅卷考试的代码
        /// </summary>
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// 考试计划的标识
        /// </summary>
        public string TRTestingSID
        {
            get;
            set;
        }

        /// <summary>
        /// 考试的文件
        /// </summary>
        public NCREMKExam MarkingExam
        {
            get;
            set;
        }

        /// <summary>
        /// 考试计划的设置
        /// </summary>
        public NCREMKTestingSetting TestingSetting
        {
            get;
            set;
        }

        #region 方法

        public bool EqualsSID(string mkTestingSID)
        {
            return Identifier.EqualSID(this.SID, mkTestingSID);
        }

        public string GetMarkingExamSID()
        {
            // Returns null when no exam has been attached, rather than throwing.
            return (this.MarkingExam != null) ? this.MarkingExam.SID : null;
        }

        public string GetTRTestingSID()
        {
            return this.TRTestingSID;
        }

        #endregion
    }
}

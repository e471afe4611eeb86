/*
 * Links a testing candidate, an assessment (subject), an open (session) and a seat string in one
 * arrangement row. The base-class getters return the linked objects or their SIDs, and each yields
 * null when its link is unset. GetTestingSID walks either link chain up to the owning test.
 * NCRECBTTestingArrangeList is a plain list of these rows with no added behavior.
 */
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试编排（考生、科目、场次与座位）模型
    /// </summary>
    public class NCRECBTTestingArrange : CBTTestingArrangeBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingArrange()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingArrange(string sid, NCRECBTTestingCandidate testingCandidate, NCRECBTTestingAssessment testingAssessment,
            NCRECBTTestingOpen testingOpen, string testingSeat)
        {
            SID = sid;
            TestingCandidate = testingCandidate;
            TestingAssessment = testingAssessment;
            TestingOpen = testingOpen;
            TestingSeat = testingSeat;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public NCRECBTTestingCandidate TestingCandidate { get; set; }

        public NCRECBTTestingAssessment TestingAssessment { get; set; }

        public NCRECBTTestingOpen TestingOpen { get; set; }

        /// <summary>
        /// Set/Get-座位号
        /// </summary>
        public string TestingSeat { get; set; }
        #endregion

        #region 提供方法
        /// <summary>
        /// 经由科目取得所属机试之SID，没有科目时经由场次取得
        /// </summary>
        public string GetTestingSID()
        {
            // The assessment wins when it is set: if it exists but has no Testing, the result is
            // null and the open chain is not tried.
            if (TestingAssessment != null)
            {
                return TestingAssessment.GetTestingSID();
            }
            // The fallback path goes open → room → center → test, so a missing link anywhere along
            // it returns null.
            return TestingOpen == null ? null : TestingOpen.GetTestingSID();
        }

        public override string GetSID()
        {
            return SID;
        }

        public override CBTTestingCandidateBase GetCBTTestingCandidate()
        {
            return TestingCandidate;
        }

        public override CBTTestingAssessmentBase GetCBTTestingAssessment()
        {
            return TestingAssessment;
        }

        public override CBTTestingOpenBase GetCBTTestingOpen()
        {
            return TestingOpen;
        }

        public override string GetTestingCandidateSID()
        {
            // These null-safe SID lookups let a partly built arrangement be read without
            // exceptions; for example, a row with only a seat and an assessment returns null here.
            return TestingCandidate == null ? null : TestingCandidate.SID;
        }

        public override string GetTestingAssessmentSID()
        {
            return TestingAssessment == null ? null : TestingAssessment.SID;
        }

        public override string GetTestingOpenSID()
        {
            return TestingOpen == null ? null : TestingOpen.SID;
        }
        #endregion
    }

    /// <summary>
    /// 机试编排模型列表
    /// </summary>
    public class NCRECBTTestingArrangeList : System.Collections.Generic.List<NCRECBTTestingArrange>
    {
    }
}

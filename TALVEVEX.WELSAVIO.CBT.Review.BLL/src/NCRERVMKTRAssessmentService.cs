/*
 * Answers assessment queries in review mode with the one assessment that is currently running,
 * whatever SIDs are passed. The single-SID, multi-SID and by-testing queries all end in
 * TRAssessmentContext.GetValidRunningAssessment. The latter two wrap that result in a one-element
 * list.
 */
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 数据源是单机数据库时的评卷考生应试科目服务(非正式记录)
    /// </summary>
    public class NCRERVMKTRAssessmentService : INCREMKTRAssessmentService, ITRAssessmentQueryService
    {
        public NCRERVMKTRAssessmentService() { }

        #region ITRAssessmentQueryService 成员

        /// <summary>
        /// 获取当前应试的科目
        /// </summary>
        /// <param name="testingSID">未启用</param>
        /// <param name="assessmentSID">不启用</param>
        /// <returns></returns>
        public TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID)
        {
            return TRAssessmentContext.GetValidRunningAssessment();
        }

        /// <summary>
        /// 只有当前应试的科目
        /// </summary>
        public TRAssessmentList GetAssessmentsBySIDs(string testingSID, System.Collections.Generic.IEnumerable<string> assessmentSIDs)
        {
            // The list always holds exactly one entry, even when assessmentSIDs is null, empty, or
            // names several assessments. GetAssessmentsByTesting relies on the null case.
            return new TRAssessmentList { TRAssessmentContext.GetValidRunningAssessment() };
        }

        public ITRAssessmentCollection GetAssessmentsByTesting(string testingSID)
        {
            return GetAssessmentsBySIDs(testingSID, null);
        }

        #endregion
    }
}

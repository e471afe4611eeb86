/*
 * Holds the DAO factory used by the other part of this partial class and asks it for the
 * assessment DAO on each request instead of keeping one.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    /// <summary>
    /// 考施测状态管理的CBT实现服务
    /// </summary>
    public partial class CBTTRAssessmentUsingService : ITRAssessmentUsingService
    {
        private ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRAssessmentUsingService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        #region 数据库边界

        protected ICBTTRAssessmentDAO GetCBTTestingRunAssessmentDAO()
        {
            return testingRunDAOFactory.GetCBTTRAssessmentDAO();
        }

        #endregion
    }
}

/*
 * Answers assessment queries within one testing by loading entities through the DAO that the
 * factory supplies and turning them into TRAssessment objects with CBTTRAssessmentFactory. The
 * testing source given at construction is passed into every conversion. Each query fetches a fresh
 * DAO from the factory.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    /// <summary>
    /// 评测查询服务的CBT实现（不含试卷）
    /// </summary>
    public class CBTTRAssessmentQueryService : ITRAssessmentQueryService
    {
        private readonly ICBTTRDAOFactory testingRunDAOFactory;
        private readonly ITRTestingSource testingSource;

        public CBTTRAssessmentQueryService(ICBTTRDAOFactory testingRunDAOFactory, ITRTestingSource testingSource)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
            this.testingSource = testingSource;
        }

        protected ICBTTRAssessmentDAO GetAssessmentDAO()
        {
            // Called on every query, so the DAO instance is never kept by this service.
            return testingRunDAOFactory.GetCBTTRAssessmentDAO();
        }

        public TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID)
        {
            var entity = GetAssessmentDAO().LoadTRAssessmentBySID(testingSID, assessmentSID);
            // A missing assessment gives null; the factory is called only for a loaded entity.
            return entity == null ? null : CBTTRAssessmentFactory.MakeTRAssessmentFromEntity(entity, testingSource);
        }

        public TRAssessmentList GetAssessmentsBySIDs(string testingSID, IEnumerable<string> assessmentSIDs)
        {
            // The DAO returns a keyed collection; only its Values are converted, and the keys are
            // not used.
            return CBTTRAssessmentFactory.MakeTRAssessmentsFromEntities(GetAssessmentDAO().LoadTRAssessmentsBySIDs(testingSID, assessmentSIDs).Values, testingSource);
        }

        public ITRAssessmentCollection GetAssessmentsByTesting(string testingSID)
        {
            // All assessments the DAO loads for the testing are converted with the same testing
            // source.
            return CBTTRAssessmentFactory.MakeTRAssessmentsFromEntities(GetAssessmentDAO().LoadTRAssessmentsByTesting(testingSID), testingSource);
        }
    }
}

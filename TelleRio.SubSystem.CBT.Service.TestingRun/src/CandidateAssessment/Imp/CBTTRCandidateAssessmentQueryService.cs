/*
 * Looks up the SIDs of the assessments a candidate has within one testing, optionally filtered by
 * using state. Each call asks the DAO factory for a candidate-assessment DAO and wraps the
 * returned SIDs in an IdentifierList.
 */
using TelleRio.Biz.DataField;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using static TelleRio.Biz.DataField.UsingState;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment.Imp
{
    /// <summary>
    /// 应试者评测查询服务的CBT实现
    /// </summary>
    public class CBTTRCandidateAssessmentQueryService : ITRCandidateAssessmentQueryService
    {
        private readonly ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRCandidateAssessmentQueryService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        public IdentifierList GetAssessmentSIDsByCandidateSID(string testingSID, string candidateSID)
        {
            return new IdentifierList(testingRunDAOFactory.GetCBTTRCandidateAssessmentDAO().LoadAssessmentSIDsByCandidate(testingSID, candidateSID));
        }

        public IdentifierList GetAssessmentSIDsByCandidateSIDAndUsingState(string testingSID, string candidateSID, UsingStateValue usingState)
        {
            // The using state is converted to its integer form with UsingState.ConvertToInteger
            // because the DAO method takes an integer, not the enum.
            return new IdentifierList(testingRunDAOFactory.GetCBTTRCandidateAssessmentDAO().LoadAssessmentSIDsByCandidateAndUsingState(testingSID, candidateSID, UsingState.ConvertToInteger(usingState)));
        }
    }
}

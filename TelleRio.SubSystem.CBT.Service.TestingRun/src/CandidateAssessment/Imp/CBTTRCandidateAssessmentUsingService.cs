/*
 * Reads and writes the using state of one candidate's assessment in a testing run, with the row
 * picked by the testing, candidate and assessment SIDs. Each call gets a DAO from the injected
 * factory, and UsingState converts between the enum value and the integer the DAO stores.
 */
using System.Collections.Concurrent;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Exception;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment.Imp
{
    public class CBTTRCandidateAssessmentUsingService : ITRCandidateAssessmentUsingService
    {
        private readonly ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRCandidateAssessmentUsingService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        /// <summary>
        /// Called on every operation instead of being cached, so each read or write uses the DAO
        /// the factory hands back at that moment.
        /// </summary>
        protected ICBTTRCandidateAssessmentDAO GetCBTTestingRunCandidateAssessmentDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidateAssessmentDAO();
        }

        #region ITRCandidateAssessmentUsingService 成员

        public UsingState.UsingStateValue GetCandidateAssessmentUsingState(string testingSID, string candidateSID, string assessmentSID)
        {
            ICBTTRCandidateAssessmentDAO tcasdao = GetCBTTestingRunCandidateAssessmentDAO();

            int l_usingState = tcasdao.LoadCandidateAssessmentUsingState(testingSID, candidateSID, assessmentSID);

            return UsingState.ConvertFromInteger(l_usingState);
        }

        public void SetCandidateAssessmentUsingState(string testingSID, string candidateSID, string assessmentSID, UsingState.UsingStateValue usingState)
        {
            ICBTTRCandidateAssessmentDAO tcasdao = GetCBTTestingRunCandidateAssessmentDAO();

            int result = tcasdao.UpdateCandidateAssessmentUsingState(testingSID, candidateSID, assessmentSID, UsingState.ConvertToInteger(usingState));

            // An update count below one means no row matched the three SIDs, which is raised as an
            // exception. Counts of one or more pass without error.
            if (result < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }
        #endregion
    }
}

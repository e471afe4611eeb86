/*
 * Reads and writes the abend handling mode of one candidate's assessment, identified by testing,
 * candidate and assessment SIDs. The mode is stored as an integer through the candidate-assessment
 * DAO and converted to and from TRAbendHandlingMode.ModeValue. Each call obtains the DAO from the
 * injected factory rather than holding it.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.DAL.Exception;
using TelleRio.SubSystem.CBT.TestingRun;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp
{
    /// <summary>
    /// 考生考试非正常中断处理模式服务的CBT实现
    /// </summary>
    public class CBTTRCandidateAssessmentAbendService : ITRCandidateAssessmentAbendService
    {
        private ICBTTRDAOFactory testingRunDAOFactory;

        public CBTTRCandidateAssessmentAbendService(ICBTTRDAOFactory testingRunDAOFactory)
        {
            this.testingRunDAOFactory = testingRunDAOFactory;
        }

        #region 数据库边界
        protected ICBTTRCandidateAssessmentDAO GetCBTTestingRunCandidateAssessmentDAO()
        {
            return testingRunDAOFactory.GetCBTTRCandidateAssessmentDAO();
        }
        #endregion

        #region 考生考试非正常中断处理模式服务的CBT实现

        public TRAbendHandlingMode.ModeValue GetCandidateAssessmentAbendHandlingMode(string testingSID, string candidateSID, string assessmentSID)
        {
            return TRAbendHandlingMode.ConvertFromInteger(GetCBTTestingRunCandidateAssessmentDAO().LoadCandidateAssessmentAbendHandlingMode(testingSID, candidateSID, assessmentSID));
        }


        public void SetCandidateAssessmentAbendHandlingMode(string testingSID, string candidateSID, string assessmentSID, TRAbendHandlingMode.ModeValue modeValue)
        {
            int affectLineCount = GetCBTTestingRunCandidateAssessmentDAO().UpdateCandidateAssessmentAbendHandlingMode(testingSID, candidateSID, assessmentSID, TRAbendHandlingMode.ConvertToInteger(modeValue));

            // Zero updated rows means no row matched the three SIDs; this throws instead of adding
            // a row, while one or more rows counts as success.
            if (affectLineCount < 1)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }

        #endregion
    }
}

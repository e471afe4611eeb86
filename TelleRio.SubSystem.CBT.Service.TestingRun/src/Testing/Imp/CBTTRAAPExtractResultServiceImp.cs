/*
 * Stores and loads paper extraction results per apply-assessment paper through the
 * apply-assessment-paper DAO, turning each result into a string with CBTProfileFacade. Loading
 * needs the TRAssessment whose papers were extracted, because each stored string is parsed against
 * its matching TRPaper. Saving needs only the result and its extension info, whose interaction
 * count is stored beside the string and can be read back on its own.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.DAL.Entity;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 试卷抽取结果服务接口的实现
    /// </summary>
    public class CBTTRAAPExtractResultServiceImp : ITRAAPExtractResultService
    {
        #region constructors

        public CBTTRAAPExtractResultServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        #endregion

        #region fields

        private ICBTTRDAOFactory cbtTRDAOFactory;

        #endregion

        #region 业务边界

        /// <summary>
        /// 考试施测抽取结果服务业务边界
        /// </summary>
        /// <returns></returns>
        protected ICBTTRApplyAssessmentPaperDAO GetAAPDAO()
        {
            // The DAO is requested from the factory on each call rather than held.
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }
        #endregion

        #region 试卷抽取结果服务接口的实现

        public TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(string applyAssessmentSID, TRAssessment assessment)
        {
            Debug.Assert(applyAssessmentSID != null);
            Debug.Assert(assessment != null);

            TRPaperExtractResultDictionary result = new TRPaperExtractResultDictionary();
            // All extract rows for the apply assessment are loaded; no rows yields an empty
            // dictionary.
            var ls = GetAAPDAO().LoadApplyAssessmentPaperExtractsByApplyAssessment(applyAssessmentSID);

            foreach (var entity in ls)
            {
                // The row's PAPER value is used as a paper SID that must exist in
                // assessment.Papers; only debug builds check that it was found.
                TRPaper paper = assessment.Papers.GetBySID(entity.PAPER);
                Debug.Assert(paper!=null);
                TRPaperExtractResult extractResult = TelleRio.SubSystem.CBT.Profile.CBTProfileFacade.LoadTestingRunPaperExtractResultFromString(entity.EXTRACT_RESULT, paper);
                // Results are keyed by that same paper SID.
                result.SaveTRPaperExtractResult(entity.PAPER, extractResult);
            }

            return result;
        }

        public bool SaveApplyAssessmentPaperExtractResult(string applyAssessmentPaperSID, TRPaperExtractResult extractResult, TRPaperExtractResult.ExtInfo extractResultExtInfo)
        {
            Debug.Assert(extractResult != null);
            Debug.Assert(extractResultExtInfo != null);

            CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entityNew = new CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT(
                                                                                                         applyAssessmentPaperSID,
                                                                                                         TelleRio.SubSystem.CBT.Profile.CBTProfileFacade.SaveTestingRunPaperExtractResultToString(extractResult), 
                                                                                                         extractResultExtInfo.InteractionCount
                                                                                                        );
            // Unlike the preprocess and state services, a zero row count is reported as false
            // instead of throwing, and no row is added.
            int affectLineCount=GetAAPDAO().UpdateApplyAssessmentPaperExtract(entityNew);
            return affectLineCount > 0;
        }

        /// <summary>
        /// Reads only the interaction count stored by SaveApplyAssessmentPaperExtractResult,
        /// without parsing the result string.
        /// </summary>
        public int GetAAPExtractResultInteractionCount(string applyAssessmentPaperSID)
        {
            return GetAAPDAO().LoadAAPExtrRsltInteractionCountBySID(applyAssessmentPaperSID);
        }


        #endregion
    }
}

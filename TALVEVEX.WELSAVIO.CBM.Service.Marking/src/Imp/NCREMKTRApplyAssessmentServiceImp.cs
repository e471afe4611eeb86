/*
 * Rebuilds an apply-assessment's stored paper processing results as runtime objects. Both public
 * methods read rows through the apply-assessment paper DAO obtained from the factory. Extract rows
 * are parsed from their EXTRACT_RESULT strings against the matching paper of the given assessment.
 * Pre-process rows are parsed from XML and gathered into one assessment result.
 */
using TelleRio.Infrastructure.DataType.INFO;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Profile;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using System.Collections.Generic;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKTRApplyAssessmentServiceImp : INCREMKTRApplyAssessmentService
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;

        public NCREMKTRApplyAssessmentServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        /// <summary>
        /// Each getter asks the factory again on every call; they are protected so derived services
        /// can reach the same DAOs.
        /// </summary>
        protected ICBTTRApplyAssessmentDAO GetApplyAssessmentDAO()
        {
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentDAO();
        }

        protected ICBTTRApplyAssessmentPaperDAO GetApplyAssessmentPaperDAO()
        {
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }

        protected ICBTTRAAPPageResponseDAO GetCBTTestingRunResponseDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseDAO();
        }

        #region Paper : Extract

        /// <summary>
        /// 获取加工信息
        /// </summary>
        /// <param name="applyAssessmentSID">报考科目标识</param>
        /// <param name="assessment">科目</param>
        public TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(string applyAssessmentSID, TRAssessment assessment)
        {
            // Debug.Assert checks run only in debug builds; in release a null argument reaches the
            // DAO or the Papers lookup unchecked.
            Debug.Assert(applyAssessmentSID != null);
            Debug.Assert(assessment != null);

            List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> extractEntities = GetApplyAssessmentPaperDAO().LoadApplyAssessmentPaperExtractsByApplyAssessment(applyAssessmentSID);

            TRPaperExtractResultDictionary extractResults = new TRPaperExtractResultDictionary();

            foreach (CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT eAPE in extractEntities)
            {
                // Each row's PAPER SID must name a paper of the passed assessment, since the
                // stored string is parsed against that paper.
                TRPaper trp = assessment.Papers.GetBySID(eAPE.PAPER);
                Debug.Assert(trp != null);

                TRPaperExtractResult result = CBTProfileFacade.LoadTestingRunPaperExtractResultFromString(eAPE.EXTRACT_RESULT, trp);
                // Results are keyed by paper SID, so an apply-assessment with no extract rows
                // yields an empty dictionary rather than null.
                extractResults.SaveTRPaperExtractResult(eAPE.PAPER, result);
            }

            return extractResults;
        }

        #endregion Paper : Extract

        public TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID)
        {
            List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> entityCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSList = GetApplyAssessmentPaperDAO().LoadApplyAssessmentPaperPreprocessesByApplyAssessment(applyAssessmentSID);

            // Unlike the extract lookup, no rows yields null instead of an empty result, so
            // callers must check for null.
            if (entityCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSList.Count == 0) return null;

            TRAssessmentPreprocessResult tRAssessmentPreprocessResult = new TRAssessmentPreprocessResult();
            foreach (var item in entityCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSList)
            {
                // Paper results are appended in the order the DAO returns the rows.
                tRAssessmentPreprocessResult.PaperPreprocessResults.Add(TRPaperPreprocessResult.LoadFromXml(item.PREPROCESS_RESULT));
            }

            return tRAssessmentPreprocessResult;
        }
    }
}

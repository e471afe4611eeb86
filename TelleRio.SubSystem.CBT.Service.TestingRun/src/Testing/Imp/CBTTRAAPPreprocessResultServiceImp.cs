/*
 * Reads and writes the XML-stored preprocessing results of applied assessment papers: rows come
 * through the apply-assessment-paper DAO obtained from the factory, each row's PREPROCESS_RESULT
 * is parsed with TRPaperPreprocessResult.LoadFromXml, and saving serializes with SaveToXml and
 * updates the row.
 */
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    public class CBTTRAAPPreprocessResultServiceImp:ITRAAPPreprocessResultService
    {
        ICBTTRDAOFactory cbtTRDAOFactory;

        public CBTTRAAPPreprocessResultServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        /// <summary>
        /// The DAO is requested from the factory on every call rather than held in a field.
        /// </summary>
        protected ICBTTRApplyAssessmentPaperDAO GetAAPDAO()
        {
            return this.cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }

        #region ITRAAPPreprocessResultService Members

        public TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID)
        {
            List<DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSES = this.GetAAPDAO().LoadApplyAssessmentPaperPreprocessesByApplyAssessment(applyAssessmentSID);
            // No rows yields null, not an empty result, so callers must check for null.
            if (cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSES.Count == 0)
                return null;

            TRAssessmentPreprocessResult result = new TRAssessmentPreprocessResult();

            foreach (var one_cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS in cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSES)
            { 
                // Results are added one per row, in the order the DAO returns the rows.
                result.PaperPreprocessResults.Add(TRPaperPreprocessResult.LoadFromXml(one_cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.PREPROCESS_RESULT));
            }

            return result;
        }

        public TRPaperPreprocessResult GetApplyAssessmentPaperPreprocessResultBySID(string applyAssessmentPaperSID)
        {
            DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSES = this.GetAAPDAO().LoadApplyAssessmentPaperPreprocessBySID(applyAssessmentPaperSID);
            // A missing row gives null without calling the XML parser.
            if (cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSES == null)
                return null;

            return TRPaperPreprocessResult.LoadFromXml(cbt_TR_APPLY_ASSESSMENT_PAPER_PREPROCESSES.PREPROCESS_RESULT);
        }

        public bool SaveApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID, TRPaperPreprocessResult preprocessResult)
        {
            DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS cBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS
                = new DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS(
                    applyAssessmentPaperSID, TRPaperPreprocessResult.SaveToXml(preprocessResult));

            // Only an update is issued; true means at least one row changed, false means no row
            // changed.
            return this.GetAAPDAO().UpdateApplyAssessmentPaperPreprocess(cBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS) > 0;
        }

        #endregion
    }
}

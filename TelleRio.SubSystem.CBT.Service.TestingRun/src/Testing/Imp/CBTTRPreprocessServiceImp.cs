/*
 * Runs paper preprocessing through a CBTTRPreprocessingService built once in the constructor with
 * the TRPaperPreprocessorFamily.Applys preprocessors, and persists preprocessing results as XML
 * per apply-assessment paper through the DAO. PreprocessingPaper and ApplyPaperPreprocessResult
 * call the same method, the first with null and the second with a given result. A result saved
 * with SaveApplyAssessmentPaperPreprocessResult and loaded back with
 * GetApplyAssessmentPaperPreprocessResult can therefore be passed to ApplyPaperPreprocessResult.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.DAL.Exception;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 考施测期间的预处理服务接口的CBT实现
    /// </summary>
    public class CBTTRPreprocessServiceImp : ITRPreprocessService
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;

        /// <summary>
        /// One instance, shared by every call on this service object.
        /// </summary>
        private CBTTRPreprocessingService preprocessingService;

        public CBTTRPreprocessServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;

            // Built here rather than injected, so every instance of this service uses the Applys
            // preprocessor family.
            preprocessingService = new CBTTRPreprocessingService(TRPaperPreprocessorFamily.Applys);
        }

        protected ITRPreprocessingService GetTRPreprocessingService()
        {
            return preprocessingService;
        }

        #region 考施测期间的预处理服务接口的CBT实现

        protected ICBTTRApplyAssessmentPaperDAO GetAAPDAO()
        {
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }

        public TRPaperPreprocessResult PreprocessingPaper(TRPaper paper)
        {
            // ApplyPaperPreprocessResult calls the same method with a result instead of null; here
            // the return value is handed back, there it is discarded.
            return GetTRPreprocessingService().PreprocessingPaper(paper, null);
        }

        public void ApplyPaperPreprocessResult(TRPaper paper, TRPaperPreprocessResult preprocessResult)
        {
            GetTRPreprocessingService().PreprocessingPaper(paper, preprocessResult);
        }

        public TRPaperPreprocessResult GetApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID)
        {
            CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS appAssessmentPaperPreprocess = GetAAPDAO().LoadApplyAssessmentPaperPreprocessBySID(applyAssessmentPaperSID);

            // No row for the SID gives null; otherwise the stored XML is parsed back into a
            // result.
            return appAssessmentPaperPreprocess == null ? null : TRPaperPreprocessResult.LoadFromXml(appAssessmentPaperPreprocess.PREPROCESS_RESULT);
        }


        public void SaveApplyAssessmentPaperPreprocessResult(string applyAssessmentPaperSID, TRPaperPreprocessResult preprocessResult)
        {
            CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS appAssessmentPaperPreprocess = new CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS(applyAssessmentPaperSID, TRPaperPreprocessResult.SaveToXml(preprocessResult));

            // A save that matches no apply-assessment paper row throws, since the update adds no
            // row.
            if (GetAAPDAO().UpdateApplyAssessmentPaperPreprocess(appAssessmentPaperPreprocess) == 0)
            {
                throw CBTDBOperateResultNotExpectedException.MakeOneButZero();
            }
        }
        #endregion
    }
}

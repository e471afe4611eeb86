/*
 * Provides a candidate's apply-assessment data in review mode from the running assessment and
 * paper contexts rather than from stored records. The apply-assessment SID, the assessment, the
 * paper SID list and the apply-assessment-paper SID all come from TRAssessmentContext and
 * TRPaperContext, whatever SIDs are passed. The paper response is rebuilt from the running paper's
 * page response cache. The DAO factory is used only to build the NCREMKTRResponseServiceImp, which
 * LoadCandidateFinalPaperResponse reaches for stored final responses.
 */
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    /// <summary>
    /// 考生考试应用服务
    /// </summary>
    public class NCRERVMKTRCandidateApplyService : INCREMKTRCandidateApplyService
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;
        private NCREMKTRResponseServiceImp mkTRResponseService;

        public NCRERVMKTRCandidateApplyService(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            // Created once per instance, so every call to GetMKTRResponseService returns this same
            // object.
            this.mkTRResponseService = new NCREMKTRResponseServiceImp(this.cbtTRDAOFactory);
        }

        protected INCREMKTRResponseService GetMKTRResponseService()
        {
            return this.mkTRResponseService;
        }

        /// <summary>
        /// 获取考生的最终有效作答记录
        /// </summary>
        /// <param name="aapSID"></param>
        /// <returns></returns>
        protected PaperResponse LoadCandidateFinalPaperResponse(string aapSID)
        {
            // Unlike GetTRPaperResponseWithApply, this reads the stored final response for the
            // given apply-assessment-paper SID through the response service.
            return GetMKTRResponseService().GetFinalPaperResponseByApplyAssessmentPaper(aapSID);
        }

        #region IMKTRCandidateApplyService 成员

        /// <summary>
        /// 获取考生最终的(当前)应考科目的SID
        /// </summary>
        /// <param name="trCandidateSID"></param>
        /// <param name="trAssessmentSID"></param>
        /// <param name="trTestingSID"></param>
        /// <returns></returns>
        public string GetTRApplyAssessmentSIDWithFinal(string trCandidateSID, string trAssessmentSID, string trTestingSID)
        {
            // All three SID arguments are ignored; the running context's apply-assessment SID is
            // the only answer.
            return TRAssessmentContext.GetValidRunningApplyAssessmentSID();
        }

        /// <summary>
        /// 考生考试应用...运行时
        /// </summary>
        /// <param name="trAssessment_src"></param>
        /// <returns></returns>
        public TRAssessment ApplyTRAssessment(string trApplyAssessmentSID, TRAssessment trAssessment_src)
        {
            // trAssessment_src is not applied to anything; the running assessment is returned as
            // it is.
            return TRAssessmentContext.GetValidRunningAssessment();
        }

        public List<string> GetTRPaperSIDsWithApply(string trApplyAssessmentSID)
        {
            var rtn = new List<string>();
            // Holds exactly one SID, that of the running paper, whatever apply-assessment SID is
            // given.
            rtn.Add(TRPaperContext.GetValidRunningPaper().GetSID());

            return rtn;
        }

        public string GetTRApplyAssessmentPaperSIDWithFinal(string trApplyAssessmentSID, string trPaperSID)
        {
            return TRPaperContext.GetValidRunningApplyAssessmentPaperSID();
        }

        public TRPaperExtractResult GetTRPaperExtractResultWithApply(string trApplyAssessmentPaperSID, NCREMKTRContext context)
        {
            // Returns null in every case, so callers must handle a missing extract result.
            return null;
        }

        public PaperResponse GetTRPaperResponseWithApply(string trApplyAssessmentPaperSID)
        {
            // Built from the page responses currently cached on the running paper. It therefore
            // reflects the answers held in memory at call time, not a saved final record.
            return new PaperResponse(TRPaperContext.GetValidRunning().PaperPageResponseCache.EnumPageResponses());
        }

        #endregion
    }
}

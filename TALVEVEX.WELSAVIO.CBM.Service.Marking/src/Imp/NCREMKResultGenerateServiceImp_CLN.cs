/*
 * Generates marking results by asking injected services for each candidate's final application,
 * instead of reading a preloaded batch container. GenerateMKResult maps the marking candidate,
 * testing and assessment to their TR SIDs and gets the final apply-assessment SID. It applies that
 * to the assessment template, then takes the first paper of the applied assessment, loads its
 * final response and extract result, and evaluates them against the marking paper.
 * GenerateMKResults runs this for each candidate and keeps only non-null results. Most services
 * are injected and reused; the evaluation and apply-assessment services are built new on each
 * request.
 */
namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    // 	本地单机评卷结果生成
    public class NCREMKResultGenerateServiceImp_CLN : INCREMKResultGenerateService
    {
        #region  构造

        /// <summary>
        /// 本地单机评卷结果生成服务实现对象构造。
        /// </summary>
        /// <param name="cbtTRDAOFactory">应考系统数据访问接口工厂对象。</param>
        /// <param name="cbmMKDAOFactory">评卷系统数据访问接口工厂对象。</param>
        /// <param name="trAssessmentCacheService">应考缓存服务接口</param>
        /// <param name="trPaperLookupPathCollection">应考的试卷查找路径集合对象。</param>
        public NCREMKResultGenerateServiceImp_CLN(TelleRio.SubSystem.CBT.DAL.DAO.Inf.ICBTTRDAOFactory cbtTRDAOFactory
                , TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf.INCRECBMMKDAOFactory cbmMKDAOFactory
                , TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.ITRAssessmentCacheService trAssessmentCacheService
            , TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup.ITRPaperLookupPathCollection trPaperLookupPathCollection
            , INCREMKPaperService mkPaperService
            , INCREMKCandidatePaperResultService mkCandidatePaperResultService
            , INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService
            , INCREMKFeedbackGenerateService mkFeedbackGenerateService
            , INCREMKTRCandidateApplyService mktrCandidateApplyService
            , INCREMKTRAssessmentService mktrAssessmentService
            )
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.cbmMKDAOFactory = cbmMKDAOFactory;
            this.trAssessmentCacheService = trAssessmentCacheService;
            this.trPaperLookupPathCollection = trPaperLookupPathCollection;

            // The accessors below return these injected instances as they are, so every call
            // shares them.
            this.mkPaperService = mkPaperService;
            this.mkCandidatePaperResultService = mkCandidatePaperResultService;
            this.mkCandidatePaperEvalMarkPathService = mkCandidatePaperEvalMarkPathService;
            this.mkFeedbackGenerateService = mkFeedbackGenerateService;
            this.mktrCandidateApplyService = mktrCandidateApplyService;
            this.mktrAssessmentService = mktrAssessmentService;
        }
        #endregion ////////////////////////////////////////////////////////////////////////

        #region  访问器

        // 取得评卷试卷服务对象。
        protected INCREMKPaperService GetMarkingPaperService(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting)
        {
            return mkPaperService;
        }

        // 取得评卷服务考生评卷结果服务对象。
        protected INCREMKCandidatePaperResultService GetMarkingCandidatePaperResultService()
        {
            return mkCandidatePaperResultService;
        }

        // 取应考服务对象。
        protected INCREMKCandidatePaperEvalMarkService GetMKCandidatePaperEvalMarkService()
        {
            // Unlike most accessors here, this one builds a new evaluation service on each call
            // from the path and feedback services.
            return new NCREMKCandidatePaperEvalMarkServiceImp_CLN(mkCandidatePaperEvalMarkPathService, mkFeedbackGenerateService);
        }

        // 取得应考应用服务对象。
        protected INCREMKTRCandidateApplyService GetMKTRCandidateApplyService()
        {
            return mktrCandidateApplyService;
        }

        protected INCREMKTRApplyAssessmentService GetMKTRApplyAssessmentService()
        {
            // Also built new on each call, over the CBT DAO factory.
            return new NCREMKTRApplyAssessmentServiceImp(cbtTRDAOFactory);
        }

        protected INCREMKTRAssessmentService GetMKTRAssessmentService()
        {
            return mktrAssessmentService;
        }
        #endregion ////////////////////////////////////////////////////////////////////////

        // 加载评卷标准试卷
        protected TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKPaper LoadMarkingPaperByPaperSID(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting, string paperSID)
        {
            INCREMKPaperService mkPaperService = GetMarkingPaperService(mkTesting);
            // No caching here: each marking paper is fetched again for every candidate, by TR
            // testing SID and TR paper SID.
            return mkPaperService.GetMKPaperWithUnitsByTRPaperSID(mkTesting.GetTRTestingSID(), paperSID);
        }

        // 生成应考考生评卷结果，评卷结果即考生在评卷中的状态。
        public TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult GenerateMKResult(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidate mkCandidate
                                                    , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting
                                                    , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKAssessment mkAssessment)
        {
            INCREMKTRAssessmentService mktrAssessmentService = GetMKTRAssessmentService();
            INCREMKTRApplyAssessmentService mktrApplyAssessmentService = GetMKTRApplyAssessmentService();
            INCREMKCandidatePaperEvalMarkService mkCandidatePaperEvalService = GetMKCandidatePaperEvalMarkService();
            INCREMKTRCandidateApplyService mktrCandidateApplyService = GetMKTRCandidateApplyService();

            // Every lookup below uses these TR-side SIDs.
            string candidateSID = mkCandidate.GetTRCandidateSID();
            string testingSID = mkTesting.GetTRTestingSID();
            string assessmentSID = mkAssessment.GetTRAssessmentSID();

            // 加载最后应考申请的SID
            string applyAssessmentSID = mktrCandidateApplyService.GetTRApplyAssessmentSIDWithFinal(candidateSID, assessmentSID, testingSID);
            // A null or empty SID both count as no application, so the candidate gets no result
            // and GenerateMKResults leaves it out.
            if (string.IsNullOrEmpty(applyAssessmentSID))
            {    return null;                           }  // 应考被放弃，无生成结果。


            // 加载应考对象，并应用缓存。
            TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment trAssessment_template = mktrAssessmentService.GetAssessmentBySID(testingSID, assessmentSID);
            System.Diagnostics.Debug.Assert(trAssessment_template != null);
            // Applying the final application to the shared template gives this candidate's
            // assessment; its papers decide what gets marked.
            TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment trAssessment = mktrCandidateApplyService.ApplyTRAssessment(applyAssessmentSID, trAssessment_template);
            System.Diagnostics.Debug.Assert(trAssessment != null);

            // An application with no papers still yields a result, built with an unset paper and
            // codes taken from the candidate, unlike the missing-application case above.
            if (trAssessment.GetPaperCount() == 0)
            {
                return TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.MakeWithUnsetPaper(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.MakeSID()
                                , mkCandidate
                                , mkTesting
                                , mkAssessment
                                , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.GetAssessmentCode(mkCandidate)
                                , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.GetProvinceCode(mkCandidate));
            }

            // The loop body returns, so only the first paper in the assessment's order is marked,
            // and a candidate with several papers gets one result.
            foreach (TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper trPaper in trAssessment.Papers)
            {
                string trPaperSID = trPaper.GetSID();
                // Each paper's final apply-assessment paper SID keys both the response lookup and
                // the extract lookup.
                string applyAssessmentPaperSID = mktrCandidateApplyService.GetTRApplyAssessmentPaperSIDWithFinal(applyAssessmentSID, trPaperSID);
                TelleRio.Biz.Model.Paper.Response.PaperResponse paperResponse = mktrCandidateApplyService.GetTRPaperResponseWithApply(applyAssessmentPaperSID);

                System.Diagnostics.Debug.Assert(paperResponse != null);
                // The context is built before the extract lookup because that lookup takes it as
                // an argument.
                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTRContext mkTRContext = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTRContext(null
                                    , applyAssessmentSID
                                    , applyAssessmentPaperSID
                                    , trPaper.SID
                                    , trAssessment.SID
                                    , mkTesting.GetTRTestingSID(), null);

                TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResult paperExtractResult = mktrCandidateApplyService.GetTRPaperExtractResultWithApply(applyAssessmentPaperSID, mkTRContext);

                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKPaper mkPaper = LoadMarkingPaperByPaperSID(mkTesting, trPaperSID);
                System.Diagnostics.Debug.Assert(mkPaper != null);

                // The evaluation time is the current clock, not a stored end time, so each rerun
                // passes a different time.
                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult mkResult = mkCandidatePaperEvalService.EvalMarkCandidatePaper(System.DateTime.Now
                                                                , mkCandidate
                                                                , mkTesting
                                                                , mkAssessment
                                                                , mkPaper
                                                                , trPaper
                                                                , paperExtractResult
                                                                , paperResponse
                                                                , mkTRContext);

                return mkResult;
            }

            return null;
        }

        // 生成应考考生评卷结果，评卷结果即考生在评卷中的状态。
        public System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult> GenerateMKResults(System.Collections.Generic.IEnumerable<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidate> mkCandidates
                                                , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting
                                                , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKAssessment mkAssessment)
        {
            System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult> result = new System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult>();

            int startPosition = 0;
            foreach (TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidate mkCandidate in mkCandidates)
            {
                startPosition++;

                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult mkResult = null;
                mkResult = GenerateMKResult(mkCandidate, mkTesting, mkAssessment);
                // Null results are skipped, so the list can be shorter than the input and its
                // positions need not match the candidates' positions.
                if (mkResult != null)
                {
                    result.Add(mkResult);
                }
            }

            return result;
        }

        #region fields
        TelleRio.SubSystem.CBT.DAL.DAO.Inf.ICBTTRDAOFactory cbtTRDAOFactory;
        TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf.INCRECBMMKDAOFactory cbmMKDAOFactory;
        TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.ITRAssessmentCacheService trAssessmentCacheService;
        TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup.ITRPaperLookupPathCollection trPaperLookupPathCollection;
        INCREMKPaperService mkPaperService;
        INCREMKCandidatePaperResultService mkCandidatePaperResultService;
        INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService;
        INCREMKFeedbackGenerateService mkFeedbackGenerateService;
        /// <summary>
        /// Supplies final-application SIDs, responses and extract results; it is the main data
        /// source of this class.
        /// </summary>
        INCREMKTRCandidateApplyService mktrCandidateApplyService;
        INCREMKTRAssessmentService mktrAssessmentService;
        #endregion
    }

}

/*
 * Generates each candidate's marking result from data loaded for the whole batch up front.
 * GenerateMKResults makes sure a data container of lookups exists, then calls GenerateMKResult
 * once per candidate. That method finds the candidate's process row in the container, rebuilds the
 * applied assessment from the stored extract and preprocess results, and picks the current paper
 * and its final response. It then hands them, with the marking paper, to the evaluation service.
 * Every loader here reads the container, so it must be set, by the constructor or by
 * GenerateMKResults, before GenerateMKResult runs.
 */
namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCREMKResultGenerateServiceImp1234 : INCREMKResultGenerateService
    {
        #region  构造

        /// <summary>
        /// 单机评卷结果生成服务实现对象构造。
        /// </summary>
        /// <param name="cbtTRDAOFactory">应考系统数据访问接口工厂对象。</param>
        /// <param name="cbmMKDAOFactory">评卷系统数据访问接口工厂对象。</param>
        /// <param name="trAssessmentCacheService">应考缓存服务接口</param>
        /// <param name="trPaperLookupPathCollection">应考的试卷查找路径集合对象。</param>
        public NCREMKResultGenerateServiceImp1234(TelleRio.SubSystem.CBT.DAL.DAO.Inf.ICBTTRDAOFactory cbtTRDAOFactory
                , TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf.INCRECBMMKDAOFactory cbmMKDAOFactory
                , TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.ITRAssessmentCacheService trAssessmentCacheService
                , TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup.ITRPaperLookupPathCollection trPaperLookupPathCollection
                , INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService
                , INCREMKFeedbackGenerateService mkFeedbackGenerateService
                , NCREMKResultGenerateServiceImp_DataContainer dataContainer = null
       )
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.cbmMKDAOFactory = cbmMKDAOFactory;
            this.trAssessmentCacheService = trAssessmentCacheService;
            this.trPaperLookupPathCollection = trPaperLookupPathCollection;
            this.mkCandidatePaperEvalMarkPathService = mkCandidatePaperEvalMarkPathService;
            this.mkFeedbackGenerateService = mkFeedbackGenerateService;
            // The container may be null here; GenerateMKResults then builds one. A non-null
            // container is reused for batches of more than one candidate and must already hold
            // their data.
            this.dataContainer = dataContainer;
        }
        #endregion ////////////////////////////////////////////////////////////////////////

        // 取得应考节点预处理服务对象。
        protected TelleRio.SubSystem.CBT.Service.TestingRun.Testing.ITRPreprocessService GetTestingRunPreprocessService()
        {
            // A new preprocess service is built on every call; PreprocessAssessment calls this
            // once per candidate.
            TelleRio.SubSystem.CBT.Service.TestingRun.Testing.ITRPreprocessService testingRunPreprocessService
                = new TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp.CBTTRPreprocessServiceImp(cbtTRDAOFactory);

            return testingRunPreprocessService;
        }

        // 取得评卷试卷服务对象。
        protected INCREMKPaperService GetMarkingPaperService(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting)
        {
            // Each call returns a new paper service over the marking DAO factory.
            return new NCREMKPaperServiceImp(cbmMKDAOFactory);
        }

        // 取得评卷服务考生评卷结果服务对象。
        protected INCREMKCandidatePaperResultService GetMarkingCandidatePaperResultService()
        {
            return new NCREMKCandidatePaperResultServiceImp(cbmMKDAOFactory);
        }

        // 取应考服务对象。
        protected INCREMKCandidatePaperEvalMarkService GetMKCandidatePaperEvalMarkService()
        {
            // Built from the injected path and feedback services; GenerateMKResult makes a new one
            // for each candidate.
            return new NCREMKCandidatePaperEvalMarkServiceImp1234(mkCandidatePaperEvalMarkPathService, mkFeedbackGenerateService);
        }

        protected INCREMKTRApplyAssessmentService GetMKTRApplyAssessmentService()
        {
            return new NCREMKTRApplyAssessmentServiceImp(cbtTRDAOFactory);
        }

        protected INCREMKTRAssessmentService GetMKTRAssessmentService()
        {
            // This is the one helper here that receives the cache service and the paper lookup
            // paths.
            return new NCREMKTRAssessmentServiceImp(cbtTRDAOFactory, trAssessmentCacheService, trPaperLookupPathCollection);
        }

        protected INCREMKTRResponseService GetMKTRResponseService()
        {
            return new NCREMKTRResponseServiceImp(cbtTRDAOFactory);
        }

        // 加载评卷标准试卷
        protected TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKPaper LoadMarkingPaperByPaperSID(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting, string paperSID)
        {
            TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKPaper mkPaper;
            // Marking papers are cached in the shared container by paper SID alone, so the paper
            // loaded first for a SID is returned to every later candidate with that SID in the
            // batch.
            if (!dataContainer.dic_trPaperSID_STDCBTMarkingPaper.TryGetValue(paperSID, out mkPaper))
            {
                INCREMKPaperService mkPaperService = GetMarkingPaperService(mkTesting);

                // The lookup passes the marking testing's own SID, not its TR testing SID,
                // together with the TR paper SID.
                mkPaper = mkPaperService.GetMKPaperWithUnitsByTRPaperSID(mkTesting.SID, paperSID);
                // Add runs only after a failed TryGetValue, so the key is new; a null paper would
                // be cached as well and returned on later hits.
                dataContainer.dic_trPaperSID_STDCBTMarkingPaper.Add(paperSID, mkPaper);

            }

            return mkPaper;
        }

        // 加载考生SID对应的最后应考、应考卷、试卷SID。
        protected void LoadCandidatePaperSID(string candidateSID, string testingSID, string assessmentSID
                                            , out string applyAssessmentSID
                                            , out string applyAssessmentPaperSID
                                            , out string paperSID
                                            , out System.DateTime emdTime)
        {
            // 加载最后应考。
            TelleRio.SubSystem.CBT.DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PROCESS entity;
            // Only the candidate SID keys this lookup; the stored process row supplies all four
            // outputs.
            if (!dataContainer.dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS.TryGetValue(candidateSID, out entity))
            {
                // A candidate with no row gets null SIDs and the empty date value;
                // GenerateMKResult treats the null paper SID as an unset paper.
                applyAssessmentSID = null;
                applyAssessmentPaperSID = null;
                paperSID = null;
                emdTime = TelleRio.Infrastructure.DataType.DateTimeValue.Empty;

                return;
            }

            applyAssessmentSID = entity.APPLY_ASSESSMENT;
            applyAssessmentPaperSID = entity.CURRENT_APPLY_ASSESSMENT_PAPER;
            paperSID = entity.CURRENT_PAPER;
            emdTime = entity.END_TIME;
        }

        // 加载考生SID对应的最后一份试卷响应
        protected TelleRio.Biz.Model.Paper.Response.PaperResponse LoadCandidateFinalPaperResponse(string applyAssessmentPaperSID)
        {
            INCREMKTRResponseService mkTRResponseService = GetMKTRResponseService();
            // Returns the final response recorded for the apply-assessment paper; GenerateMKResult
            // asserts that it is non-null.
            return mkTRResponseService.GetFinalPaperResponseByApplyAssessmentPaper(applyAssessmentPaperSID);
        }

        // 应用考生预处理
        public TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result.TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID)
        {
            // The indexer throws KeyNotFoundException if the container has no entry for this SID,
            // which is a different case from an entry that holds an empty list.
            System.Collections.Generic.List<TelleRio.SubSystem.CBT.DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> list = dataContainer.dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS[applyAssessmentSID];
            if (list.Count == 0)
            {
                // An empty list yields null rather than an empty result.
                return null;
            }

            TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result.TRAssessmentPreprocessResult assessmentpreprocessResult = new TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result.TRAssessmentPreprocessResult();
            foreach (TelleRio.SubSystem.CBT.DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS entity in list)
            {
                // Each row's PREPROCESS_RESULT XML becomes one paper preprocess result, in row
                // order; PreprocessAssessment later finds them by paper SID.
                assessmentpreprocessResult.PaperPreprocessResults.Add(TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result.TRPaperPreprocessResult.LoadFromXml(entity.PREPROCESS_RESULT));
            }
            return assessmentpreprocessResult;
        }

        // 取得应考的试卷抽取结果集合（带题目信息）。
        public TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(string applyAssessmentSID, TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment assessment)
        {
            System.Diagnostics.Debug.Assert(applyAssessmentSID != null);
            System.Diagnostics.Debug.Assert(assessment != null);

            // As in the preprocess lookup, a missing key throws rather than returning an empty
            // dictionary.
            System.Collections.Generic.List<TelleRio.SubSystem.CBT.DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> list = dataContainer.dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT[applyAssessmentSID];
            TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResultDictionary result = new TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResultDictionary();

            foreach (TelleRio.SubSystem.CBT.DAL.Entity.CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entity in list)
            {
                // Each row names its paper, and the stored string is parsed against that paper of
                // the template; Debug.Assert is compiled out of release builds, so a paper the
                // template lacks passes on as null there.
                TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper applyPaper = assessment.Papers.GetBySID(entity.PAPER);
                System.Diagnostics.Debug.Assert(applyPaper != null);

                TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResult paperExtractResult = TelleRio.SubSystem.CBT.Profile.CBTProfileFacade.LoadTestingRunPaperExtractResultFromString(entity.EXTRACT_RESULT, applyPaper);
                // Results are keyed by the row's PAPER SID, which GenerateMKResult later uses to
                // pick the current paper's extract.
                result.SaveTRPaperExtractResult(entity.PAPER, paperExtractResult);

            }

            return result;
        }


        // 加载应用服务缓存后的应考考生对象
        protected TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment PreprocessAssessment(string applyAssessmentSID, TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment assessment_template, out TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResultDictionary trAssessmentPaperExtractResults)
        {
            TelleRio.SubSystem.CBT.Service.TestingRun.Testing.ITRPreprocessService trPreprocessService = GetTestingRunPreprocessService();

            // 取应考预处理结果
            TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result.TRAssessmentPreprocessResult preprocessResult = GetApplyAssessmentPreprocessResult(applyAssessmentSID);
            // Like the other Debug.Assert calls in this class, this check exists only in debug
            // builds.
            System.Diagnostics.Debug.Assert(preprocessResult != null);

            // 取应考抽取结果
            TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResultDictionary paperExtractResults = GetApplyAssessmentPaperExtractResults(applyAssessmentSID, assessment_template);
            System.Diagnostics.Debug.Assert(paperExtractResults.ExistsTRPaperExtractResults());


            // The extract results must be applied first. The loop below walks the papers of the
            // assessment that this call returns, and each paper's preprocess result is matched to
            // it by SID.
            TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment trAssessment
                = TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment.ApplyAssessmentExtractResult(assessment_template, paperExtractResults);

            // 逐份试卷应用预处理结果
            foreach (TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper trPaper in trAssessment.Papers)
            {
                TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result.TRPaperPreprocessResult paperPreprocessResult = preprocessResult.PaperPreprocessResults.GetByPaperSID(trPaper.SID);
                trPreprocessService.ApplyPaperPreprocessResult(trPaper, paperPreprocessResult);
            }

            // The extract dictionary is handed back so the caller can take the chosen paper's
            // extract without parsing it again.
            trAssessmentPaperExtractResults = paperExtractResults;
            return trAssessment;
        }

        // 生成应考考生评卷结果，评卷结果即考生在评卷中的状态。
        public TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult GenerateMKResult(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidate mkCandidate
                                                    , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting
                                                    , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKAssessment mkAssessment)
        {
            // New helper service instances are made for every candidate.
            INCREMKTRAssessmentService mktrAssessmentService = GetMKTRAssessmentService();
            INCREMKTRApplyAssessmentService mkTRApplyAssessmentService = GetMKTRApplyAssessmentService();
            INCREMKCandidatePaperEvalMarkService mkCandidatePaperEvalService = GetMKCandidatePaperEvalMarkService();

            // These are the marking model's own SIDs, whereas the _CLN class converts to TR SIDs
            // before its lookups.
            string candidateSID = mkCandidate.SID;
            string testingSID = mkTesting.SID;
            string assessmentSID = mkAssessment.SID;

            // 加载应考对象，并应用缓存。
            TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment assessment_template = mktrAssessmentService.GetAssessmentBySID(testingSID, assessmentSID);
            System.Diagnostics.Debug.Assert(assessment_template != null);

            // 加载考生最新应考，应考试卷SID;
            string applyAssessmentSID;
            string applyAssessmentPaperSID;
            string trPaperSID;
            System.DateTime endTime;
            // Needs the shared container; with none set, this call throws NullReferenceException.
            LoadCandidatePaperSID(candidateSID, testingSID, assessmentSID, out applyAssessmentSID, out applyAssessmentPaperSID, out trPaperSID, out endTime);
            // A null paper SID, which includes a candidate with no process row, gives a result
            // with an unset paper, a new SID and codes taken from the candidate; no evaluation
            // runs.
            if (trPaperSID == null) { return TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.MakeWithUnsetPaper(TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.MakeSID(), mkCandidate, mkTesting, mkAssessment, TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.GetAssessmentCode(mkCandidate), TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult.GetProvinceCode(mkCandidate)); }

            TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResultDictionary trAssessmentPaperExtractResults;
            // The whole assessment is rebuilt, and then only the paper named by the process row is
            // used.
            TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment trAssessment = PreprocessAssessment(applyAssessmentSID, assessment_template, out trAssessmentPaperExtractResults);
            System.Diagnostics.Debug.Assert(trAssessmentPaperExtractResults != null);

            TelleRio.SubSystem.CBT.TestingRun.Paper.TRPaper trPaper = trAssessment.Papers.GetBySID(trPaperSID);
            System.Diagnostics.Debug.Assert(trPaper != null);

            // The response is looked up by the current apply-assessment paper SID, not by the TR
            // paper SID.
            TelleRio.Biz.Model.Paper.Response.PaperResponse paperResponse = LoadCandidateFinalPaperResponse(applyAssessmentPaperSID);

            System.Diagnostics.Debug.Assert(paperResponse != null);
            TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKPaper mkPaper = LoadMarkingPaperByPaperSID(mkTesting, trPaperSID);
            System.Diagnostics.Debug.Assert(mkPaper != null);

            TelleRio.SubSystem.CBT.TestingRun.Paper.Extract.TRPaperExtractResult paperExtractResult = trAssessmentPaperExtractResults.GetTRPaperExtractResultByPaperSID(trPaperSID);
            System.Diagnostics.Debug.Assert(paperExtractResult != null);

            // The first and last context arguments are null; the rest tie the result to the apply
            // records, the paper, the assessment and the TR testing.
            TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTRContext mkTRContext = new TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTRContext(null
                                , applyAssessmentSID
                                , applyAssessmentPaperSID
                                , trPaper.SID
                                , trAssessment.SID
                                , mkTesting.GetTRTestingSID(), null);

            // The stored end time of the attempt is passed as the evaluation time.
            TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult mkResult = mkCandidatePaperEvalService.EvalMarkCandidatePaper(endTime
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


        // 生成应考考生评卷结果，评卷结果即考生在评卷中的状态。
        public System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult> GenerateMKResults(System.Collections.Generic.IEnumerable<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidate> mkCandidates
                                                , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKTesting mkTesting
                                                , TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKAssessment mkAssessment)
        {
            // A one-candidate call always reloads the container, so a single candidate gets fresh
            // data. A larger batch reuses an injected container, which must already hold those
            // candidates; a container built here for an earlier batch is rebuilt.
            if ((this.dataContainer == null) || this.dataContainerBuiltHere
                || (System.Linq.Enumerable.Count(mkCandidates) == 1))
            {
                // Candidate SIDs are collected in input order. For example, a first call for 5
                // candidates with no injected container builds a container holding those 5 and
                // sets the flag; a later call for 3 candidates then rebuilds it for those 3.
                this.dataContainer = new NCREMKResultGenerateServiceImp_DataContainer(cbtTRDAOFactory, System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(mkCandidates, c => { return c.SID; })));
                this.dataContainerBuiltHere = true;
            }
            
            System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult> result = new System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult>();

            int startPosition = 0;
            // mkCandidates can be enumerated up to three times (count, SID list, this loop), so a
            // lazy sequence must yield the same candidates each time.
            foreach (TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidate mkCandidate in mkCandidates)
            {
                startPosition++;

                TALVEVEX.WELSAVIO.CBM.Model.Marking.NCREMKCandidatePaperResult mkResult = null;
                // One result per candidate, in input order; a null result only trips the debug
                // assertion.
                mkResult = GenerateMKResult(mkCandidate, mkTesting, mkAssessment);
                System.Diagnostics.Debug.Assert(mkResult != null);
                result.Add(mkResult);
            }

            return result;
        }

        #region fields
        TelleRio.SubSystem.CBT.DAL.DAO.Inf.ICBTTRDAOFactory cbtTRDAOFactory;
        TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf.INCRECBMMKDAOFactory cbmMKDAOFactory;
        TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.ITRAssessmentCacheService trAssessmentCacheService;
        TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup.ITRPaperLookupPathCollection trPaperLookupPathCollection;
        INCREMKCandidatePaperEvalMarkPathService mkCandidatePaperEvalMarkPathService;
        INCREMKFeedbackGenerateService mkFeedbackGenerateService;
        /// <summary>
        /// Lookup tables for the current batch, read by every loader above.
        /// </summary>
        NCREMKResultGenerateServiceImp_DataContainer dataContainer;
        /// <summary>
        /// Set once GenerateMKResults has built the container itself, which forces a rebuild on the
        /// next call.
        /// </summary>
        bool dataContainerBuiltHere;
        #endregion
    }

}

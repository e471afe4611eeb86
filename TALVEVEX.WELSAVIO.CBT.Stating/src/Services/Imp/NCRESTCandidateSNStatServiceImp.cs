/*
 * Assembles per-paper statistics for one candidate. It first loads the candidate's marking result,
 * then handles each paper result in turn. For each one it loads the marking paper and the
 * assessment paper. It applies the extraction results and then the preprocessing results to a
 * second copy of the paper. Finally it fetches the final page responses and page flags. All of
 * this is passed to NCRESTCandidateSNStatEntry.MakeEntries, and each paper's entries are stored
 * with that paper's marking context.
 */
using System.Diagnostics;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TALVEVEX.WELSAVIO.CBT.Stating.Models;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Services.Imp
{
    public class NCRESTCandidateSNStatServiceImp
    {
        private ICBTTRDAOFactory cbtTRDAOFactory;
        private INCRECBMMKDAOFactory cbmMarkingDAOFactory;
        private ITRAssessmentQueryService trAssessmentService;
        private ITRAAPPageResponseService trAAPPageResponseService;
        private ITRAAPPageFlagService trAAPPageFlagService;
        private ITRPreprocessService trPreprocessService;
        private ITRAAPPreprocessResultService trAAPPreprocessResultService;
        private ITRAAPExtractResultService trAAPExtractResultService;
        private ITestingPaperPackageDirectoryProvider testingPaperPackageDirectoryProvider;

        /// <summary>
        /// All collaborators are supplied by the caller and kept for the life of the instance. The
        /// marking DAO factory is used to create marking services on demand.
        /// </summary>
        public NCRESTCandidateSNStatServiceImp(
            ICBTTRDAOFactory cbtTRDAOFactory,
            INCRECBMMKDAOFactory cbmMarkingDAOFactory,
            ITRAssessmentQueryService trAssessmentService,
            ITRAAPPageResponseService trAAPPageResponseService,
            ITRAAPPageFlagService trAAPPageFlagService,
            ITRPreprocessService trPreprocessService,
            ITRAAPPreprocessResultService trAAPPreprocessResultService,
            ITRAAPExtractResultService trAAPExtractResultService,
            ITestingPaperPackageDirectoryProvider testingPaperPackageDirectoryProvider
            )
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;
            this.trAssessmentService = trAssessmentService;
            this.trAAPPageResponseService = trAAPPageResponseService;
            this.trAAPPageFlagService = trAAPPageFlagService;
            this.trPreprocessService = trPreprocessService;
            this.trAAPPreprocessResultService = trAAPPreprocessResultService;
            this.trAAPExtractResultService = trAAPExtractResultService;
            this.testingPaperPackageDirectoryProvider = testingPaperPackageDirectoryProvider;
        }

        /// <summary>
        /// A new marking result service is created on every call, built on the injected marking DAO
        /// factory.
        /// </summary>
        protected NCREMKCandidateResultSimple LoadMKCandidateResult(string candidateSID, string assessmentSID, string testingSID, string examSID)
        {
            var mkCRSimpleService = new NCREMKCandidateResultSimpleServiceImp(cbmMarkingDAOFactory);
            return mkCRSimpleService.GetMKCandidateResultSimpleByCandidate(candidateSID, assessmentSID, testingSID, examSID);
        }

        /// <summary>
        /// The service takes the testing SID first, which is the reverse of this method's parameter
        /// order.
        /// </summary>
        protected NCREMKPaper LoadMKPaperByTRPaperSID(string trPaperSID, string trTestingSID)
        {
            var mkPaperService = new NCREMKPaperServiceImp(cbmMarkingDAOFactory);
            return mkPaperService.GetMKPaperWithUnitsByTRPaperSID(trTestingSID, trPaperSID);
        }

        public NCRESTCandidatePaperSNStatList LoadCandidatePaperSNStats(string candidateSID, string assessmentSID, string testingSID, string examSID)
        {
            var paperSNStats = new NCRESTCandidatePaperSNStatList();

            var mkCR = LoadMKCandidateResult(candidateSID, assessmentSID, testingSID, examSID);
            // One NCRESTCandidatePaperSNStat is added per paper result, in the order of
            // mkCR.MKCandidatePaperResults.
            foreach (var mkCPR in mkCR.MKCandidatePaperResults)
            {
                var trPaperSID = mkCPR.GetTRPaperSID();
                var trAssessmentSID = mkCPR.GetTRAssessmentSID();
                var trTestingSID = mkCPR.GetTRTestingSID();
                var mkPaper = LoadMKPaperByTRPaperSID(trPaperSID, trTestingSID);
                var mkPaperSource = new ObjectNCREMKPaperSource(mkPaper);

                // trAssessmentEA and trPaperEA are the assessment and paper as loaded, before
                // extraction results are applied. Both are still needed later: MakeEntries
                // receives the paper both before and after extraction.
                TRAssessment trAssessmentEA = trAssessmentService.GetAssessmentBySID(trTestingSID, trAssessmentSID);
                TRPaper trPaperEA = trAssessmentEA.Papers.GetBySID(trPaperSID);

                TRPaperExtractResultDictionary trAssessmentPaperERDictionary = trAAPExtractResultService
                    .GetApplyAssessmentPaperExtractResults(mkCPR.GetTRApplyAssessmentSID(), trAssessmentEA);
                // Debug.Assert only runs in debug builds. In release builds an empty dictionary is
                // passed straight to ApplyAssessmentExtractResult.
                Debug.Assert(trAssessmentPaperERDictionary.ExistsTRPaperExtractResults());
                // trAssessmentA is built from the loaded assessment plus its extraction results.
                // The paper is then looked up again inside it by the same SID.
                TRAssessment trAssessmentA = TRAssessment.ApplyAssessmentExtractResult(trAssessmentEA, trAssessmentPaperERDictionary);
                TRPaper trPaperA = trAssessmentA.Papers.GetBySID(trPaperSID);

                TRAssessmentPreprocessResult trAssessmentPPResult = trAAPPreprocessResultService.GetApplyAssessmentPreprocessResult(mkCPR.GetTRApplyAssessmentSID());
                TRPaperPreprocessResult trPaperPPResult = trAssessmentPPResult.PaperPreprocessResults.GetByPaperSID(trPaperSID);
                // Preprocessing is applied to the extracted paper trPaperA, not to trPaperEA. It
                // runs before trPaperSourceA and paperElementQuery are built from trPaperA, so
                // both are based on the preprocessed paper.
                trPreprocessService.ApplyPaperPreprocessResult(trPaperA, trPaperPPResult);

                var trPaperSourceA = new ObjectTRPaperSource(trPaperA);
                var trPaperSourceEA = new ObjectTRPaperSource(trPaperEA);
                // Responses and flags are fetched by the apply-assessment paper SID, whereas the
                // extraction and preprocessing results are fetched by the apply-assessment SID.
                var trPageResponseSource = new ObjectsTRPageResponseSource(trAAPPageResponseService.GetFinalPageResponsesByPaper(mkCPR.GetTRApplyAssessmentPaperSID()));
                var pageFlagSource = trAAPPageFlagService.GetPageFlagEntries(mkCPR.GetTRApplyAssessmentPaperSID());
                var paperElementQuery = trPaperA.GetPaperElementQuery();

                // The whole candidate result mkCR is passed here rather than the current paper
                // result mkCPR. The paper-specific inputs come from the sources built above.
                var statEntries = NCRESTCandidateSNStatEntry.MakeEntries(
                    mkCR,
                    mkPaperSource,
                    trPaperSourceA, trPaperSourceEA,
                    trPageResponseSource,
                    pageFlagSource,
                    paperElementQuery,
                    testingPaperPackageDirectoryProvider
                    );
                // Entries are stored with the paper result's MKTRContext, so each paper's
                // statistics keep their own marking context.
                var paperSNStat = new NCRESTCandidatePaperSNStat(mkCPR.MKTRContext, statEntries);
                paperSNStats.Add(paperSNStat);
            }
            return paperSNStats;
        }
    }
}

/*
 * Marks candidates in a review sitting, stores their scored paper results and reads them back.
 * Every public entry point first resolves the exam, testing, assessment and candidate from string
 * SIDs through the injected lookup services. It then either asks the result generator for fresh
 * paper results or asks the paper-result service for saved ones. Saving always deletes any
 * existing results for the candidate, assessment and testing before inserting the new ones, and
 * each save wraps those steps in a TransactionScope. Full results can be reduced to
 * simplified forms, and unit results and their entries are read by paper-result or unit-result
 * SID.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBM.Service.Marking;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Transactions;
using System.Diagnostics;


namespace TALVEVEX.WELSAVIO.CBT.Review.BLL
{
    public class NCRERVMarkingService
    {
        /// <summary>
        /// The six collaborators are set once in the constructor and never replaced. Nothing checks
        /// them for null, so a missing service only shows up as a NullReferenceException at its
        /// first use.
        /// </summary>
        private INCREMKExamService mkExamService;
        private INCREMKTestingService mkTestingService;
        private INCREMKAssessmentService mkAssessmentService;
        private INCREMKCandidateService mkCandidateQueryService;
        private INCREMKCandidatePaperResultService mkCandidatePaperResultService;
        private INCREMKResultGenerateService mkResultGenerateService;

        public NCRERVMarkingService(INCREMKExamService mkExamService
            , INCREMKTestingService mkTestingService
            , INCREMKAssessmentService mkAssessmentService
            , INCREMKCandidateService mkCandidateQueryService
            , INCREMKCandidatePaperResultService mkCandidatePaperResultService
            , INCREMKResultGenerateService mkResultGenerateService)
        {
            this.mkExamService = mkExamService;
            this.mkTestingService = mkTestingService;
            this.mkAssessmentService = mkAssessmentService;
            this.mkCandidateQueryService = mkCandidateQueryService;
            this.mkCandidatePaperResultService = mkCandidatePaperResultService;
            this.mkResultGenerateService = mkResultGenerateService;
        }

        /// <summary>
        /// Every method below reads the collaborators through these protected getters rather than
        /// through the fields.
        /// </summary>
        protected INCREMKExamService GetMKExamService()
        {
            return this.mkExamService;
        }

        protected INCREMKTestingService GetMKTestingService()
        {
            return this.mkTestingService;
        }

        protected INCREMKAssessmentService GetMKAssessmentService()
        {
            return this.mkAssessmentService;
        }

        protected INCREMKCandidateService GetMKCandidateService()
        {
            return this.mkCandidateQueryService;
        }

        protected INCREMKCandidatePaperResultService GetMKCandidatePaperResultService()
        {
            return this.mkCandidatePaperResultService;
        }

        protected INCREMKResultGenerateService GetMKResultGenerateService()
        {
            return this.mkResultGenerateService;
        }

        #region 私有方法

        /// <summary>
        /// The load helpers pass a TR SID straight to the matching lookup service and return
        /// whatever it gives, including null. Callers check the result only with Debug.Assert,
        /// which is compiled out of release builds.
        /// </summary>
        protected NCREMKExam LoadMKExamByTRExamSID(string trExamSID)
        {
            return this.GetMKExamService().GetMKExamByTRExamSID(trExamSID);
        }

        protected NCREMKTesting LoadMKTestingByTRTestingSID(string trTestingSID, NCREMKExam mkExam)
        {
            return this.GetMKTestingService().GetMKTestingByTRTestingSID(trTestingSID, null);
        }

        protected NCREMKAssessment LoadMKAssessmentByTRAssessmentSID(string trAssessmentSID, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            return this.GetMKAssessmentService().GetMKAssessmentsByTRAssessmentSID(trAssessmentSID, null);
        }

        /// <summary>
        /// Looks the candidate up within a testing, so mkTesting must not be null. A null here
        /// throws NullReferenceException at GetTRTestingSID, which is what happens in release
        /// builds once the callers' testing asserts are compiled away.
        /// </summary>
        protected NCREMKCandidate LoadMKCandidateByTRCandidateSID(string trCandidateSID, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            return this.GetMKCandidateService().GetMKCandidateByTRCandidateSID(mkTesting.GetTRTestingSID(), trCandidateSID);
        }

        /// <summary>
        /// Batch counterpart of the single lookup. It passes mkTesting.SID where the single lookup
        /// passes GetTRTestingSID().
        /// </summary>
        protected NCREMKCandidateList LoadMKCandidateByTRCandidateSIDs(IEnumerable<string> trCandidateSIDs, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            return this.GetMKCandidateService().GetMKCandidatesByTRCandidateSIDs(trCandidateSIDs, mkTesting.SID);
        }

        /// <summary>
        /// Writes only the paper results carried by mkCandidateResult; the other arguments are not
        /// read. This method only adds, so callers delete any existing results first.
        /// </summary>
        protected void InsertMKCandidateResult(NCREMKCandidateResult mkCandidateResult, NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            INCREMKCandidatePaperResultService mkCPRService = this.GetMKCandidatePaperResultService();

            mkCPRService.AddMKCandidatePaperResults(mkCandidateResult.MKCandidatePaperResults);
        }

        #endregion

        #region 评审抽象

        /// <summary>
        /// Generates paper results for exactly one candidate by wrapping it in a one-element array,
        /// then packs them with the candidate, testing and exam into a result object. Nothing is
        /// written to storage here, so the same call serves both the generate-only and the
        /// generate-and-save paths.
        /// </summary>
        protected NCREMKCandidateResult DoEvalMarkCandidate(NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            INCREMKResultGenerateService mkResultGenerateService = this.GetMKResultGenerateService();

            List<NCREMKCandidatePaperResult> mkCandidatePaperResults = mkResultGenerateService.GenerateMKResults(new NCREMKCandidate[] { mkCandidate }, mkTesting, mkAssessment);

            //进行必要的组装
            //返回结果
            return new NCREMKCandidateResult(mkCandidate, mkTesting, mkExam, mkCandidatePaperResults);
        }

        /// <summary>
        /// Deletes the candidate's saved results for one assessment and testing, taking the SIDs
        /// from objects that are already loaded.
        /// </summary>
        public void DeleteMKCandidateResult(NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting)
        {
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();

            mkCPRService.DeleteMKCandidatePaperResultsWithUnitsByMKCandidateSID(mkCandidate.SID, mkAssessment.SID, mkTesting.SID);
        }

        /// <summary>
        /// Passes the TR SIDs straight to the service without loading any object. The save methods
        /// call it with the same SIDs they have just tested with ExistsMKCandidateResultBySID.
        /// </summary>
        public void DeleteMKCandidateResultBySID(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();
            mkCPRService.DeleteMKCandidatePaperResultsWithUnitsByMKCandidateSID(trCandidateSID, trAssessmentSID, trTestingSID);
        }

        /// <summary>
        /// The save methods call this before deleting, so a delete is issued only when saved
        /// results are present.
        /// </summary>
        public bool ExistsMKCandidateResultBySID(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();
            return mkCPRService.ExistsMKCandidatePaperResultsByMKCandidateSID(trCandidateSID, trAssessmentSID, trTestingSID);
        }


        /// <summary>
        /// 根据人和评分组的SIDs获取结果
        /// </summary>
        /// <param name="trCandidateSID"></param>
        /// <param name="trAssessmentSID"></param>
        /// <param name="trTestingSID"></param>
        /// <param name="trExamSID"></param>
        /// <returns></returns>
        public NCREMKCandidateResult GetMKCandidateResult(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            // Loads the four context objects in dependency order, because the testing is needed to
            // find the candidate, then reads the saved paper results. The two false flags are
            // passed unchanged to the service. The candidate is not asserted, so an unknown
            // candidate reaches the service as null.
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();

            NCREMKExam mkExam = LoadMKExamByTRExamSID(trExamSID);
            Debug.Assert(mkExam != null);

            NCREMKTesting mkTesting = LoadMKTestingByTRTestingSID(trTestingSID, mkExam);
            Debug.Assert(mkTesting != null);

            NCREMKAssessment mkAssessment = LoadMKAssessmentByTRAssessmentSID(trAssessmentSID, mkTesting, mkExam);
            Debug.Assert(mkAssessment != null);

            NCREMKCandidate mkCandidate = LoadMKCandidateByTRCandidateSID(trCandidateSID, mkTesting, mkExam);

            INCREMKCandidatePaperResultCollection mkCandidatePaperResults = mkCPRService.GetMKCandidatePaperResultsWithFullByMKCandidate(
                mkCandidate
                , mkAssessment
                , mkTesting
                , false
                , false);

            // This method never returns null: a result object is always constructed, holding
            // whatever collection the service returned.
            return new NCREMKCandidateResult(mkCandidate, mkTesting, mkExam, mkCandidatePaperResults);
        }

        public NCREMKCandidateResultSimple GetMKCandidateResultWithSimple(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            NCREMKCandidateResult mkCandidateResult = GetMKCandidateResult(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID);
            // The flags true, false, false match those used by GetMKCandidateResultsWithSimple and
            // GenerateAndSaveMKCandidateResultsWithSimple, so single and batch reads produce the
            // same simplified shape.
            return NCREMKCandidateResultSimple.MakeFromFull(mkCandidateResult, true, false, false);
        }

        /// <summary>
        /// 根据人和评分组的SIDs获取结果
        /// </summary>
        /// <param name="trCandidateSIDs"></param>
        /// <param name="trAssessmentSID"></param>
        /// <param name="trTestingSID"></param>
        /// <param name="trExamSID"></param>
        /// <returns></returns>
        public NCREMKCandidateResultList GetMKCandidateResults(
            IEnumerable<string> trCandidateSIDs
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();

            NCREMKExam mkExam = LoadMKExamByTRExamSID(trExamSID);
            Debug.Assert(mkExam != null);

            NCREMKTesting mkTesting = LoadMKTestingByTRTestingSID(trTestingSID, mkExam);
            Debug.Assert(mkTesting != null);

            NCREMKAssessment mkAssessment = LoadMKAssessmentByTRAssessmentSID(trAssessmentSID, mkTesting, mkExam);
            Debug.Assert(mkAssessment != null);

            NCREMKCandidateList mkCandidates = LoadMKCandidateByTRCandidateSIDs(trCandidateSIDs, mkTesting, mkExam);

            // All candidates' paper results come back in one flat collection, which the loop below
            // splits per candidate.
            INCREMKCandidatePaperResultCollection mkCandidatePaperResults = mkCPRService.GetMKCandidatePaperResultsWithFullByMKCandidates(
                mkCandidates
                , mkAssessment
                , mkTesting
                , false
                , false);

            // Groups the flat collection by candidate SID. The first paper result for a candidate
            // creates its entry with an empty list, and every paper result, that first one
            // included, is then appended. For results A1, B1, A2 this yields two entries: A with
            // A1 and A2, and B with B1. Candidates with no saved paper results get no entry, and
            // entries follow Dictionary.Values order rather than the order of trCandidateSIDs.
            Dictionary<string, NCREMKCandidateResult> dictMKCandidateResult = new Dictionary<string, NCREMKCandidateResult>();
            foreach (NCREMKCandidatePaperResult mkCandidatePaperResult in mkCandidatePaperResults)
            {
                if (!dictMKCandidateResult.ContainsKey(mkCandidatePaperResult.GetMKCandidateSID()))
                {
                    dictMKCandidateResult.Add(
                        mkCandidatePaperResult.GetMKCandidateSID()
                        , new NCREMKCandidateResult(mkCandidatePaperResult.MKCandidate, mkTesting, mkExam, new NCREMKCandidatePaperResultList()));
                }

                dictMKCandidateResult[mkCandidatePaperResult.GetMKCandidateSID()].MKCandidatePaperResults.AddMKCandidatePaperResult(mkCandidatePaperResult);
            }

            return new NCREMKCandidateResultList(dictMKCandidateResult.Values);
        }

        public NCREMKCandidateResultSimpleList GetMKCandidateResultsWithSimple(
            IEnumerable<string> trCandidateSIDs
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            NCREMKCandidateResultList mkCandidateResults =
                this.GetMKCandidateResults(trCandidateSIDs, trAssessmentSID, trTestingSID, trExamSID);
            Debug.Assert(mkCandidateResults != null);

            return NCREMKCandidateResultSimple.MakeFromFulls(mkCandidateResults, true, false, false);
        }


        public NCREMKCandidateUnitResultList GetMKCandidateUnitResultsByCPRSID(string mkCandidatePaperResultSID)
        {
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();

            // Passes false where the simplified variant below passes true, so the full and
            // simplified unit reads make different requests to the service.
            INCREMKCandidateUnitResultCollection mkCandidateUnitResults = mkCPRService.GetMKCandidateUnitResultsWithFullByMKCPRSID(mkCandidatePaperResultSID, false);
            return new NCREMKCandidateUnitResultList(mkCandidateUnitResults);
        }

        public NCREMKCandidateUnitResultSimpleList GetMKCandidateUnitResultsWithSimpleByCPRSID(string mkCandidatePaperResultSID)
        {
            INCREMKCandidatePaperResultService mkCPRService = this.GetMKCandidatePaperResultService();

            INCREMKCandidateUnitResultCollection mkCandidateUnitResults = mkCPRService.GetMKCandidateUnitResultsWithFullByMKCPRSID(mkCandidatePaperResultSID, true);
            return NCREMKCandidateUnitResultSimple.MakeFromFulls(mkCandidateUnitResults, true);
        }




        public NCREMKCandidateUnitResultEntryList GetMKCandidateUnitResultEntriesByCURSID(string mkCandidateUnitResultSID)
        {
            INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();

            // Reads the entries of one unit result by its SID and wraps the collection in a list;
            // no context objects are loaded.
            INCREMKCandidateUnitResultEntryCollection mkCandidateUnitResultEntries = mkCPRService.GetMKCandidateUnitResultEntriesWithFullByMKCURSID(mkCandidateUnitResultSID);
            return new NCREMKCandidateUnitResultEntryList(mkCandidateUnitResultEntries);
        }

        //每次评，创建一个数据
        public NCREMKCandidateResult GenerateMKCandidateResult(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            // Generate only: every call produces a new result and nothing is stored, so repeated
            // calls for the same candidate never touch saved data. Unlike the read path, the
            // candidate is asserted here as well.
            NCREMKExam mkExam = LoadMKExamByTRExamSID(trExamSID);
            Debug.Assert(mkExam != null);

            NCREMKTesting mkTesting = LoadMKTestingByTRTestingSID(trTestingSID, mkExam);
            Debug.Assert(mkTesting != null);

            NCREMKAssessment mkAssessment = LoadMKAssessmentByTRAssessmentSID(trAssessmentSID, mkTesting, mkExam);
            Debug.Assert(mkAssessment != null);

            NCREMKCandidate mkCandidate = LoadMKCandidateByTRCandidateSID(trCandidateSID, mkTesting, mkExam);
            Debug.Assert(mkCandidate != null);

            return DoEvalMarkCandidate(mkCandidate, mkAssessment, mkTesting, mkExam);
        }

        public void SaveMKCandidateResult(NCREMKCandidateResult mkCandidateResult, NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            // Called by GenerateAndSaveMKCandidateResult. Unlike the string overload below, it
            // takes the SIDs from objects that are already loaded.
            Debug.Assert(mkCandidateResult != null);
            Debug.Assert(mkCandidate != null);
            Debug.Assert(mkAssessment != null);
            Debug.Assert(mkTesting != null);
            Debug.Assert(mkExam != null);

            // These SIDs stand in the TR SID positions for the existence check and the delete. For
            // an exam or testing built by the review services, SID is the TR SID it was made from.
            string trCandidateSID = mkCandidate.SID;
            string trAssessmentSID = mkAssessment.SID;
            string trTestingSID = mkTesting.SID;
            string trExamSID = mkExam.SID;

            using (TransactionScope ts = TransactionScopeFactory.MakeDefault())
            {
                //先删除
                if (this.ExistsMKCandidateResultBySID(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID))
                {
                    // The delete and the insert share one TransactionScope, which joins any
                    // ambient transaction the caller has, so an insert that throws rolls the
                    // delete back.
                    this.DeleteMKCandidateResultBySID(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID);
                }

                //保存：删除和插入必须是在一个方法里，因为接口只能传入SIDs，而不是完全对象引用
                this.InsertMKCandidateResult(mkCandidateResult, mkCandidate, mkAssessment, mkTesting, mkExam);

                ts.Complete();
            }
        }

        public void SaveMKCandidateResultWithSimple(NCREMKCandidateResultSimple mkCandidateResult, string trCandidateSID, string trAssessmentSID, string trTestingSID, string trExamSID)
        {
            // The existence check, delete and insert share one TransactionScope. If any step
            // throws, Complete is never reached, and disposing the scope rolls back every
            // operation that enlisted, the delete included.
            using (TransactionScope ts = TransactionScopeFactory.MakeDefault())
            {
                if (this.ExistsMKCandidateResultBySID(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID))
                {
                    this.DeleteMKCandidateResultBySID(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID);
                }

                INCREMKCandidatePaperResultService mkCPRService = GetMKCandidatePaperResultService();
                // Only the simplified paper results are written, through the service's simple add,
                // so no full result or context object is loaded on this path.
                mkCPRService.AddMKCandidatePaperResultsWithSimple(mkCandidateResult.MKCandidatePaperResults);

                // Complete is reached only after every step has succeeded; without it the scope
                // rolls everything back when it is disposed.
                ts.Complete();
            }
        }

        /// <summary>
        /// String overload: it deletes before loading any context object, so a load that then fails
        /// comes after the delete has already run, inside one TransactionScope that rolls it back.
        /// </summary>
        public void SaveMKCandidateResult(NCREMKCandidateResult mkCandidateResult, string trCandidateSID, string trAssessmentSID, string trTestingSID, string trExamSID)
        {
            using (TransactionScope ts = TransactionScopeFactory.MakeDefault())
            {
                //先删除
                if (this.ExistsMKCandidateResultBySID(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID))
                {
                    this.DeleteMKCandidateResultBySID(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID);
                }

                NCREMKExam mkExam = LoadMKExamByTRExamSID(trExamSID);
                Debug.Assert(mkExam != null);

                NCREMKTesting mkTesting = LoadMKTestingByTRTestingSID(trTestingSID, mkExam);
                Debug.Assert(mkTesting != null);

                NCREMKAssessment mkAssessment = LoadMKAssessmentByTRAssessmentSID(trAssessmentSID, mkTesting, mkExam);
                Debug.Assert(mkAssessment != null);

                NCREMKCandidate mkCandidate = LoadMKCandidateByTRCandidateSID(trCandidateSID, mkTesting, mkExam);

                //保存
                this.InsertMKCandidateResult(mkCandidateResult, mkCandidate, mkAssessment, mkTesting, mkExam);

                ts.Complete();
            }
        }

        /// <summary>
        /// 生成并保存一个人的评审结果
        /// </summary>
        /// <param name="trCandidateSID"></param>
        /// <param name="trAssessmentSID"></param>
        /// <param name="trTestingSID"></param>
        /// <param name="trExamSID"></param>
        /// <returns></returns>
        public NCREMKCandidateResult GenerateAndSaveMKCandidateResult(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            // Loads the context without asserts and hands it to the object overload, whose asserts
            // catch a null exam, testing, assessment or candidate in debug builds. In release
            // builds a null testing already throws inside LoadMKCandidateByTRCandidateSID.
            NCREMKExam mkExam = LoadMKExamByTRExamSID(trExamSID);
            NCREMKTesting mkTesting = LoadMKTestingByTRTestingSID(trTestingSID, mkExam);
            NCREMKAssessment mkAssessment = LoadMKAssessmentByTRAssessmentSID(trAssessmentSID, mkTesting, mkExam);
            NCREMKCandidate mkCandidate = LoadMKCandidateByTRCandidateSID(trCandidateSID, mkTesting, mkExam);

            return GenerateAndSaveMKCandidateResult(mkCandidate, mkAssessment, mkTesting, mkExam);
        }

        /// <summary>
        /// 生成并保存一个人的评审结果
        /// </summary>
        /// <param name="mkCandidate"></param>
        /// <param name="mkAssessment"></param>
        /// <param name="mkTesting"></param>
        /// <param name="mkExam"></param>
        /// <returns></returns>
        public NCREMKCandidateResult GenerateAndSaveMKCandidateResult(NCREMKCandidate mkCandidate, NCREMKAssessment mkAssessment, NCREMKTesting mkTesting, NCREMKExam mkExam)
        {
            Debug.Assert(mkCandidate != null);
            Debug.Assert(mkAssessment != null);
            Debug.Assert(mkTesting != null);
            Debug.Assert(mkExam != null);

            // Generation runs before any delete, so an exception from the generator leaves the
            // saved results untouched. The returned object is the same instance that is saved.
            NCREMKCandidateResult mkCandidateResult = DoEvalMarkCandidate(mkCandidate, mkAssessment, mkTesting, mkExam);

            //保存
            SaveMKCandidateResult(mkCandidateResult, mkCandidate, mkAssessment, mkTesting, mkExam);

            return mkCandidateResult;
        }

        public NCREMKCandidateResultSimple GenerateAndSaveMKCandidateResultWithSimple(
            string trCandidateSID
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            NCREMKCandidateResult mkCandidateResult = GenerateAndSaveMKCandidateResult(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID);
            Debug.Assert(mkCandidateResult != null);
            // The flags true, true, false differ from the read path's true, false, false, so the
            // simplified result returned after saving is built with a different flag set from one
            // read back later.
            return NCREMKCandidateResultSimple.MakeFromFull(mkCandidateResult, true, true, false);
        }

        public NCREMKCandidateResultSimple GenerateMKCandidateResultWithSimple(
                string trCandidateSID
                , string trAssessmentSID
                , string trTestingSID
                , string trExamSID)
        {
            NCREMKCandidateResult mkCandidateResult = GenerateMKCandidateResult(trCandidateSID, trAssessmentSID, trTestingSID, trExamSID);
            Debug.Assert(mkCandidateResult != null);
            // The generate-only path uses a third flag set, true, true, true, distinct from both
            // the save path and the read path.
            return NCREMKCandidateResultSimple.MakeFromFull(mkCandidateResult, true, true, true);
        }

        /// <summary>
        /// 生成并保存一组人的评审结果
        /// </summary>
        /// <param name="trCandidateSIDs"></param>
        /// <param name="trAssessmentSID"></param>
        /// <param name="trTestingSID"></param>
        /// <param name="trExamSID"></param>
        /// <returns></returns>
        public NCREMKCandidateResultList GenerateAndSaveMKCandidateResults(
                IEnumerable<string> trCandidateSIDs
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            // Exam, testing and assessment are loaded once and shared, and then each candidate is
            // loaded, generated and saved separately. With no transaction here, a failure partway
            // through leaves the earlier candidates' new results saved and returns nothing. An
            // empty trCandidateSIDs yields an empty list.
            NCREMKCandidateResultList mkCandidateResults = new NCREMKCandidateResultList();

            NCREMKExam mkExam = LoadMKExamByTRExamSID(trExamSID);
            NCREMKTesting mkTesting = LoadMKTestingByTRTestingSID(trTestingSID, mkExam);
            NCREMKAssessment mkAssessment = LoadMKAssessmentByTRAssessmentSID(trAssessmentSID, mkTesting, mkExam);

                foreach (string trCandidateSID in trCandidateSIDs)
                {
                    NCREMKCandidate mkCandidate = LoadMKCandidateByTRCandidateSID(trCandidateSID, mkTesting, mkExam);
                    NCREMKCandidateResult mkCandidateResult = GenerateAndSaveMKCandidateResult(mkCandidate, mkAssessment, mkTesting, mkExam);
                    Debug.Assert(mkCandidateResult != null);
                    // Results are added in the order of trCandidateSIDs. A SID given twice is
                    // marked and saved twice, and the second save replaces the first.
                    mkCandidateResults.Add(mkCandidateResult);
                }

            return mkCandidateResults;
        }


        public NCREMKCandidateResultSimpleList GenerateAndSaveMKCandidateResultsWithSimple(
                IEnumerable<string> trCandidateSIDs
            , string trAssessmentSID
            , string trTestingSID
            , string trExamSID)
        {
            NCREMKCandidateResultList mkCandidateResults =
                GenerateAndSaveMKCandidateResults(trCandidateSIDs, trAssessmentSID, trTestingSID, trExamSID);
            Debug.Assert(mkCandidateResults != null);

            // Uses the same flags as the batch read, so generated-and-saved batches simplify the
            // same way as batches read back.
            return NCREMKCandidateResultSimple.MakeFromFulls(mkCandidateResults, true, false, false);
        }
        #endregion
    }
}

/*
 * Produces a marking result for each candidate of one testing and assessment. GenerateMKResults
 * prepares a shared data container of preloaded records, then calls GenerateMKResult for each
 * candidate. A single result call finds the candidate's process record, which gives the
 * apply-assessment, apply-assessment-paper and paper SIDs. It rebuilds a one-off copy of the
 * assessment by applying the stored extract results and then the per-paper preprocess results to
 * the template. From that copy it picks the candidate's paper, adds the final response and the
 * marking paper, and passes everything to the eval service. The helper services are created fresh
 * on each factory call, from the DAO factories and caches given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.Model.General;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Standard;
using TelleRio.Biz.Model.Item.Body;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.DAL.Entity;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.Profile;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    /// <summary>
    /// 阅卷结果生成的相关的操作;【不能加入静态变量】
    /// </summary>
    public class NCREMKResultGenerateServiceImp : INCREMKResultGenerateService
    {
        #region 成员变量
        /// <summary>
        /// Dependencies stored by the constructor and used only as arguments when the factory
        /// methods below create services. No method here reassigns them.
        /// </summary>
        ICBTTRDAOFactory cbtTRDAOFactory = null;
        INCRECBMMKDAOFactory cbmMarkingDAOFactory = null;
        ITRAssessmentCacheService testingRunAssessmentCacheService = null;
        ITRPaperLookupPathCollection testingRunPaperLookupPathCollection = null;
        /// <summary>
        /// Null unless supplied by the caller; GenerateMKResults builds one per batch otherwise, so
        /// GenerateMKResult and the loaders below throw NullReferenceException if called before
        /// that with no container supplied.
        /// </summary>
        NCREMKResultGenerateServiceImp_DataContainer dataContainer = null;
        /// <summary>
        /// Set to true once GenerateMKResults has built the container itself. That makes the next
        /// batch replace it. A container passed to the constructor keeps the flag false and is
        /// reused for every batch.
        /// </summary>
        bool dataContainerBuiltHere = false;
        #endregion

        #region 构造函数
        public NCREMKResultGenerateServiceImp(ICBTTRDAOFactory cbtTRDAOFactory,
            INCRECBMMKDAOFactory cbmMarkingDAOFactory,
            ITRAssessmentCacheService testingRunAssessmentCacheService,
            ITRPaperLookupPathCollection testingRunPaperLookupPathCollection,
            NCREMKResultGenerateServiceImp_DataContainer dataContainer = null)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
            this.cbmMarkingDAOFactory = cbmMarkingDAOFactory;
            this.testingRunAssessmentCacheService = testingRunAssessmentCacheService;
            this.testingRunPaperLookupPathCollection = testingRunPaperLookupPathCollection;
            this.dataContainer = dataContainer;
        }
        #endregion

        #region 工厂方法 - testingRunPreprocessService
        /// <summary>
        /// Every call returns a new service instance, and GenerateMKResult calls its factories once
        /// per candidate. Candidates therefore share no service object, only the data container.
        /// </summary>
        protected ITRPreprocessService GetTestingRunPreprocessService()
        {
            return new CBTTRPreprocessServiceImp(cbtTRDAOFactory);
        }
        #endregion
        #region 工厂方法 - markingPaperService
        protected INCREMKPaperService GetMarkingPaperService(NCREMKTesting mkTesting)
        {
            return new NCREMKPaperServiceImp(cbmMarkingDAOFactory);
        }
        #endregion
        #region 工厂方法 - markingCandidatePaperResultService
        protected INCREMKCandidatePaperResultService GetMarkingCandidatePaperResultService()
        {
            return new NCREMKCandidatePaperResultServiceImp(cbmMarkingDAOFactory);
        }
        #endregion
        #region 工厂方法 - mkCandidatePaperEvalMarkService
        protected INCREMKCandidatePaperEvalMarkService GetMKCandidatePaperEvalMarkService()
        {
            return new NCREMKCandidatePaperEvalMarkServiceImp();
        }
        #endregion
        #region 工厂方法  - mkTRApplyAssessmentService
        protected INCREMKTRApplyAssessmentService GetMKTRApplyAssessmentService()
        {
            return new NCREMKTRApplyAssessmentServiceImp(cbtTRDAOFactory);
        }
        #endregion
        #region 工厂方法 - mkTRAssessmentDAO
        protected INCREMKTRAssessmentService GetMKTRAssessmentService()
        {
            return new NCREMKTRAssessmentServiceImp(cbtTRDAOFactory,
                testingRunAssessmentCacheService, testingRunPaperLookupPathCollection);
        }
        #endregion
        #region 工厂方法 - mkTRResponseDAO
        protected INCREMKTRResponseService GetMKTRResponseService()
        {
            return new NCREMKTRResponseServiceImp(cbtTRDAOFactory);
        }
        #endregion

        #region 重要方法：加载Paper,但先在缓存中找
        /// <summary>
        /// Memoises marking papers in the data container for as long as that container lives. With
        /// a container built per batch, the paper is fetched once per distinct paper SID per batch.
        /// On a miss the paper and its units are fetched by the testing SID and paper SID, then
        /// stored. The key is the paper SID alone.
        /// </summary>
        protected NCREMKPaper LoadMarkingPaperByPaperSID(NCREMKTesting mkTesting, string paperSID)
        {
            NCREMKPaper ret_stdMKPaper = null;
            if (!dataContainer.dic_trPaperSID_STDCBTMarkingPaper.TryGetValue(paperSID, out ret_stdMKPaper))
            {
                INCREMKPaperService paperService = GetMarkingPaperService(mkTesting);
                ret_stdMKPaper = paperService.GetMKPaperWithUnitsByTRPaperSID(mkTesting.SID, paperSID);
                dataContainer.dic_trPaperSID_STDCBTMarkingPaper.Add(paperSID, ret_stdMKPaper);
            }

            return ret_stdMKPaper;
        }
        #endregion
        #region 重要方法：加载考生对应的考卷SID
        /// <summary>
        /// Reads only the container's process record for the candidate; the testing and assessment
        /// SID parameters take no part in the lookup. With no record, all three SIDs come back null
        /// and the end time comes back as DateTimeValue.Empty. A null paper SID is what makes
        /// GenerateMKResult return an unset-paper result.
        /// </summary>
        protected void LoadCandidatePaperSID(string candidateSID, string testingSID, string assessmentSID,
            out string applyAssessmentSID, out string applyAssessmentPaperSID, out string paperSID, out DateTime emdTime)
        {
            CBT_TR_APPLY_ASSESSMENT_PROCESS apply;
            if (!dataContainer.dic_CandidateSID_CBT_TR_APPLY_ASSESSMENT_PROCESS.TryGetValue(candidateSID, out apply))
            {
                //没有过程记录时视为未安排考卷
                applyAssessmentSID = null;
                applyAssessmentPaperSID = null;
                paperSID = null;
                emdTime = DateTimeValue.Empty;
            }
            else
            {
                applyAssessmentSID = apply.APPLY_ASSESSMENT;
                applyAssessmentPaperSID = apply.CURRENT_APPLY_ASSESSMENT_PAPER;
                paperSID = apply.CURRENT_PAPER;
                emdTime = apply.END_TIME;
            }
        }
        #endregion
        #region 重要方法：根据Apply-Assessment应用预处理结果与提取结果

        /// <summary>
        /// The template assessment is not altered in place. A new assessment is built from it with
        /// the extract results applied, and the preprocess results are then applied to that new
        /// copy's papers. The extract results are handed back through the out parameter, so the
        /// caller can pick the one for its own paper.
        /// </summary>
        protected TRAssessment PreprocessAssessment(string applyAssessmentSID, TRAssessment assessment_template, out TRPaperExtractResultDictionary trPaperExtractResults)
        {
            #region 准备预处理服务
            ITRPreprocessService testingRunPreprocessService = GetTestingRunPreprocessService();
            #endregion
            #region 应用还原预处理结果
            TRAssessmentPreprocessResult trPreprocessResult = this.GetApplyAssessmentPreprocessResult(applyAssessmentSID);
            Debug.Assert(trPreprocessResult != null);
            #endregion
            #region 应用还原训练提取结果
            trPaperExtractResults = GetApplyAssessmentPaperExtractResults(applyAssessmentSID, assessment_template);
            Debug.Assert(trPaperExtractResults.ExistsTRPaperExtractResults());
            #endregion
            #region 应用预处理到一次性实例化对象上
            // The extract results must be applied before the loop, because the loop walks the
            // papers of the new assessment that this call returns.
            TRAssessment assessment = TRAssessment.ApplyAssessmentExtractResult(assessment_template, trPaperExtractResults);
            foreach (var tPaper in assessment.Papers)
            {
                // Each paper is matched to its own preprocess result by paper SID.
                var trPp_result = trPreprocessResult.PaperPreprocessResults.GetByPaperSID(tPaper.SID);
                testingRunPreprocessService.ApplyPaperPreprocessResult(tPaper, trPp_result);
            }
            #endregion
            return assessment;
        }
        #endregion
        #region 最重要方法 - GenerateMKResult

        /// <summary>
        /// Assumes the data container has been filled for this candidate. When called through
        /// GenerateMKResults, the container was built from that batch's candidate SIDs or was
        /// supplied by the caller.
        /// </summary>
        public NCREMKCandidatePaperResult GenerateMKResult(
            NCREMKCandidate mkCandidate,
            NCREMKTesting mkTesting,
            NCREMKAssessment mkAssessment)
        {
            #region 准备工厂与其它服务
            var mkTRAssessmentService = GetMKTRAssessmentService();
            var mkTRApplyAssessmentService = GetMKTRApplyAssessmentService();
            var mkCandidatePaperEvalMarkService = GetMKCandidatePaperEvalMarkService();
            #endregion
            #region 准备各种相关context
            string candidateSID = mkCandidate.SID;
            string testingSID = mkTesting.SID;
            string assessmentSID = mkAssessment.SID;
            #endregion
            #region 映射出原始测验题亖生成阅卷处理结果
            //获取测验试卷A
            TRAssessment ta_original = mkTRAssessmentService.GetAssessmentBySID(testingSID, assessmentSID);
            Debug.Assert(ta_original != null);
            //获取原始考生亖卷相对映射
            string applyAssessmentSID, applyAssessmentPaperSID, paperSID;

            DateTime emdTime;
            LoadCandidatePaperSID(candidateSID, testingSID, assessmentSID, out applyAssessmentSID, out applyAssessmentPaperSID, out paperSID, out emdTime);
            #endregion
            #region 判断考卷SID为null的情况
            // Returns before any preprocessing or response lookup. An unassigned candidate
            // therefore needs no preprocess, extract or response records in the container.
            if (paperSID == null)
            {
                //生成未安排考卷的阅卷结果后返回
                return NCREMKCandidatePaperResult.MakeWithUnsetPaper(
                    NCREMKCandidatePaperResult.MakeSID(),
                    mkCandidate,
                    mkTesting,
                    mkAssessment,
                    NCREMKCandidatePaperResult.GetAssessmentCode(mkCandidate),
                    NCREMKCandidatePaperResult.GetProvinceCode(mkCandidate)
                    );
            }
            #endregion
            #region 获取分析试题亖训练提取结果
            TRPaperExtractResultDictionary pExtractResults;
            TRAssessment ta = PreprocessAssessment(applyAssessmentSID, ta_original, out pExtractResults);
            Debug.Assert(pExtractResults != null);
            #endregion
            #region 生成预处理后考卷
            // The paper is taken from the preprocessed copy rather than from ta_original, so
            // marking sees the extract and preprocess results applied.
            TRPaper trPaper_ot = ta.Papers.GetBySID(paperSID);
            Debug.Assert(trPaper_ot != null);
            #endregion
            #region 获取final考生亖卷响应
            var finalPaperResponse = LoadCandidateFinalPaperResponse(applyAssessmentPaperSID);
            Debug.Assert(finalPaperResponse != null);
            #endregion
            #region 获取阅卷paper
            NCREMKPaper markingPaper = LoadMarkingPaperByPaperSID(mkTesting, paperSID);
            Debug.Assert(markingPaper != null);
            #endregion
            #region 获取单套考卷的提取结果
            // Picks this candidate's paper out of the extract results, which cover every paper in
            // the apply-assessment.
            TRPaperExtractResult pExtractResult = pExtractResults.GetTRPaperExtractResultByPaperSID(paperSID);
            Debug.Assert(pExtractResult != null);
            #endregion
            // The context is built from the apply-assessment and apply-assessment-paper SIDs, the
            // preprocessed paper's SID, the assessment's SID and the testing's TR testing SID. The
            // first and last arguments are passed as null.
            NCREMKTRContext context_mkTR = new NCREMKTRContext(null,
                applyAssessmentSID, applyAssessmentPaperSID,
                trPaper_ot.SID, ta.SID, mkTesting.GetTRTestingSID(), null);

            var r =
mkCandidatePaperEvalMarkService.EvalMarkCandidatePaper(
emdTime,
mkCandidate,
mkTesting,
mkAssessment,
markingPaper,
trPaper_ot,
pExtractResult,
finalPaperResponse,
context_mkTR
);
            return r;

        }
        #endregion
        #region 最重要方法 - GenerateMKResults
        public List<NCREMKCandidatePaperResult> GenerateMKResults(
            IEnumerable<NCREMKCandidate> mkCandidates,
            NCREMKTesting mkTesting,
            NCREMKAssessment mkAssessment)


        {

            // Unless supplied by the caller, the container is rebuilt from each batch's
            // candidate SIDs so every call finds its own candidates' records.
            if (this.dataContainer == null || this.dataContainerBuiltHere)
            {
                this.dataContainer = new NCREMKResultGenerateServiceImp_DataContainer(cbtTRDAOFactory, mkCandidates.Select(c => c.SID).ToList());
                this.dataContainerBuiltHere = true;
            }

            // Results are added in the order the candidates are enumerated, one result per
            // candidate.
            var ret = new List<NCREMKCandidatePaperResult>();
            int n = 0;
            foreach (var c in mkCandidates)
            {
                n++;

                var f = GenerateMKResult(c, mkTesting, mkAssessment);

                // Advances the shared progress value by 10 after every tenth candidate. With 25
                // candidates it moves at n = 10 and n = 20, for +20 in total, and the last five
                // candidates add nothing.
                if (n % 10 == 0)
                {
                    AppLog.ProgressBarHelper.nowProgress += 10;
                    AppLog.ProgressBarHelper.SetProgressBarMessage();
                }
                Debug.Assert(f != null);
                ret.Add(f);
            }

            return ret;
        }
        #endregion
        #region 重要方法：从Apply-Assessment中加载Response
        protected PaperResponse LoadCandidateFinalPaperResponse(string applyAssessmentPaperSID)
        {
            // Looks up the final response preloaded in the container under the
            // apply-assessment-paper SID from the candidate's process record.
            return this.dataContainer.dic_applyAssessmentPaperSID_PaperResponse[applyAssessmentPaperSID];
        }
        #endregion
        #region 重要方法：从Apply-Assessment-Paper中获取预处理后的状态
        public TRAssessmentPreprocessResult GetApplyAssessmentPreprocessResult(string applyAssessmentSID)
        {
            var records = dataContainer.dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS[applyAssessmentSID];
            // An empty record list gives null, not an empty result. Otherwise each record's
            // PREPROCESS_RESULT XML is parsed into one paper preprocess result, in record order.
            if (records.Count == 0) return null;

            var ret = new TRAssessmentPreprocessResult();
            foreach (var r in records)
            {
                ret.PaperPreprocessResults.Add(TRPaperPreprocessResult.LoadFromXml(r.PREPROCESS_RESULT));
            }
            return ret;
        }
        #endregion
        #region 重要方法：从Apply-Assessment-Paper中获取训练提取结果

        /**
         * 还原训练提取的结果
         * PaperExtrResultDic-PaperSID, PaperExtrResult
         */
        public TRPaperExtractResultDictionary GetApplyAssessmentPaperExtractResults(string applyAssessmentSID, TRAssessment assessment)
        {
            Debug.Assert(applyAssessmentSID != null);
            Debug.Assert(assessment != null);

            var records_paper = this.dataContainer.dic_ApplyAssessmentSid_ListCBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT[applyAssessmentSID];

            var dic = new TRPaperExtractResultDictionary();

            foreach (CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT r in records_paper)
            {
                // Each record's PAPER SID is resolved against the passed assessment, because
                // parsing the stored extract string needs that paper. The parsed result is then
                // saved under the same PAPER SID.
                var tPaper = assessment.Papers.GetBySID(r.PAPER);
                Debug.Assert(tPaper != null);
                var rr = CBTProfileFacade.LoadTestingRunPaperExtractResultFromString(r.EXTRACT_RESULT, tPaper);
                dic.SaveTRPaperExtractResult(r.PAPER, rr);
            }
            return dic;
        }
        #endregion
    }
}

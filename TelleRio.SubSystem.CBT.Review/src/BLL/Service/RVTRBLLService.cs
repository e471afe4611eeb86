/*
 * Implements the answering engine's data-access interface for review runs, backed by DAOs from an
 * injected factory and by sibling services fetched from RVBLL. Assessment, paper and candidate
 * information is mostly read from the static running and selecting contexts rather than loaded
 * from the given arguments. The SID-based methods do the real work: they find or create the
 * applied assessment and applied paper records, load final responses and page flags, and save
 * submitted responses and flags inside read-committed transactions. The overloads that take model
 * objects throw NotSupportedException, so the engine must use the SID forms.
 */
using System;
using System.Diagnostics;

using TelleRio.SubSystem.CBT.TestingRun.Data;
using TelleRio.Biz.Model.Paper.Response;

using TelleRio.Biz.Model.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

using TelleRio.Biz.Model.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Timing.Bundle;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;

using TelleRio.SubSystem.CBT.Review.Model;

namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    // 实现答题核心引擎的数据存取接口
    public class RVTRBLLService : TelleRio.SubSystem.CBT.TestingRun.Engine.ITREngineDataAccess
    {
        // 每个应用必须有且仅有一个
        private ICBTTRDAOFactory cbtTRDAOFactory;
        /// <summary>
        /// Every DAO used here comes from this one factory, including those that create applied
        /// assessment, applied paper and page rows.
        /// </summary>
        public RVTRBLLService(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        protected ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageDAO();
        }

        /// <summary>
        /// These accessors go through RVBLL on every call instead of keeping references, so they
        /// return whatever instances RVBLL supplies at that moment.
        /// </summary>
        protected RVAAPPageBLLService GetAAPPageBLLService()
        {
            return RVBLL.GetRVAAPPageBLLService();
        }

        protected RVAAPPageFlagBLLService GetAAPPageFlagBLLService()
        {
            return RVBLL.GetRVAAPPageFlagBLLService();
        }

        protected RVAAPPageResponseBLLService GetAAPPageResponseBLLService()
        {
            return RVBLL.GetRVAAPPageResponseBLLService();
        }

        protected RVApplyAssessmentBLLService GetAABLLService()
        {
            return RVBLL.GetRVAABLLService();
        }

        // 获取考试运行所依附的试卷上下文
        protected TRPaperContext GetValidPaperContext()
        {
            // 由于在设计器中Paper的单例上下文取不到，所以这里取默认的上下文（在当前线程中存储试卷的数据）
            return TRPaperContext.GetValidRunning();
        }

        // 从试卷上下文中获取试卷（这个设置的时候有多种不同的到位因此要从上下文里面去取试卷）
        protected TRPaper GetContextPaper()
        {
            return TRPaperContext.GetValidRunningPaper();
        }

        // 从试卷上下文中获取考生编号
        protected string GetContextCandidateSID()
        {
            // Only the candidate SID is taken from the selecting candidate context; it is used to
            // find or create that candidate's applied assessment.
            return TelleRio.SubSystem.CBT.TestingRun.Candidate.TRCandidateContext.GetValidSelectingCandidateSID();
        }

        protected DateTime GetCurrentTime()
        {
            return RVBLL.GetCurrentTime();
        }

        /// <summary>
        /// The order matters: the response is stamped and stored, the applied paper page is pointed
        /// at that response's SID, and then the applied assessment's last submit time is updated.
        /// When run from SubmitResponseWithAA, these three writes share one transaction.
        /// </summary>
        protected void DoSubmitTestingPageResponse(string aaSID, string aapSID, string pageSID,
            PageResponse pageResponse)
        {
            var aaBLLSvc = GetAABLLService();
            var aapResponsesBLLSvc = GetAAPPageResponseBLLService();
            var aapBLLSvc = GetAAPPageBLLService();

            // GetCurrentTime is read again for the last submit time below, so the two stored times
            // can differ slightly.
            pageResponse.SubmitTime = GetCurrentTime();

            // 保存考生应用答题结果
            aapResponsesBLLSvc.AddPageResponse(aapSID, pageResponse);
            // 保存考生应用试卷页面
            aapBLLSvc.SavePageResponseFinal(aapSID, pageResponse.Page, pageResponse.SID);

            // 保存考生应用的最后提交时间
            aaBLLSvc.UpdateApplyAssessmentLastSubmitTime(aaSID, GetCurrentTime());
        }

        protected void DoSubmitTestingPageFlag(string aaSID, string aapSID, string pageSID, PageFlagEntryList pageFlagEntries)
        {
            var aapPageFlagBLLSvc = GetAAPPageFlagBLLService();

            aapPageFlagBLLSvc.SavePageFlagEntries(aapSID, pageFlagEntries);
        }

        #region ITREngineDataAccess 成员

        /// <summary>
        /// The SID argument is not used. The result is whatever assessment the selecting context
        /// holds, and a null Selecting context throws here.
        /// </summary>
        public TRAssessment LookupAssessment(string testingSID)
        {
            return TRAssessmentContext.Selecting.Assessment;
        }

        /// <summary>
        /// Likewise ignores the SID and returns the assessment of the running context.
        /// </summary>
        public TRAssessment LoadAssessmentBySID(string assessmentSID)
        {
            return TRAssessmentContext.Running.Assessment;
        }

        public void StartAssessment(AssessmentBase assessment)
        {

        }

        public void FinishAssessment(AssessmentBase assessment)
        {

        }

        /// <summary>
        /// Only the paper SID is filled in; the other two values are empty strings.
        /// </summary>
        public TRAssessmentStatContextData LoadTestingAssessmentStatContext(AssessmentBase assessment, PaperBase paper)
        {
            return new TRAssessmentStatContextData(paper.GetSID(), String.Empty, String.Empty);

        }

        /// <summary>
        /// Always returns the first paper of the running assessment; an assessment with no papers
        /// throws an index error.
        /// </summary>
        public TRPaper LookupPaper(AssessmentBase assessment)
        {
            return TRAssessmentContext.Running.Assessment.Papers[0];
        }

        public void StartPaper(AssessmentBase assessment, PaperBase paper)
        {

        }

        public void FinishPaper(AssessmentBase assessment, PaperBase paper)
        {
        }

        public void FinishPaperWithAssessment(AssessmentBase assessment, PaperBase paper)
        {
        }

        /// <summary>
        /// The assessment and paper SIDs come from the arguments, while the applied assessment and
        /// applied paper SIDs come from the selecting contexts through their GetValid accessors.
        /// </summary>
        public TRPaperContextData LoadPaperContext(AssessmentBase assessment, PaperBase paper)
        {
            // 此时上下文可能存在，也可能不存在

            return new TRPaperContextData(assessment.GetSID(), paper.GetSID(), null,
                null, null, TRAssessmentContext.GetValidSelectingApplyAssessmentSID(), TRPaperContext.GetValidSelectingApplyAssessmentPaperSID());
        }

        public PageResponseList LoadFinalPageResponseByPaper(string aapSID)
        {
            var aapBLLSvc = GetAAPPageResponseBLLService();

            PageResponseList result = aapBLLSvc.GetFinalPageResponsesByPaper(aapSID);
            // Asserted only in debug builds, so a null list reaches the engine in release builds.
            Debug.Assert(result != null);

            return result;
        }

        // 获得试卷归集
        public PageFlagEntryList LoadFinalPageFlagEntriesByPaper(string aapSID)
        {
            var aapBLLSvc = GetAAPPageFlagBLLService();

            // 可能为NULL
            return aapBLLSvc.GetPageFlagEntries(aapSID);
        }

        // 页面上下文的内容根据确定最大的测试页面来确定
        public TRPageContextData LoadPageContext(AssessmentBase assessment, PaperBase paper, PageBase page)
        {
            Debug.Assert(assessment != null);
            Debug.Assert(paper != null);

            Debug.Assert(page != null);

            string pageSID = page.GetSID();
            // The applied paper SID comes from the running paper context, not from the paper
            // argument.
            string aapSID = TRPaperContext.GetValidRunningApplyAssessmentPaperSID();

            RVAAPPageResponseBLLService aapResponsesBLLSvc = GetAAPPageResponseBLLService();
            RVAAPPageFlagBLLService aapPageFlagBLLSvc = GetAAPPageFlagBLLService();

            // Remaining time is always reported as zero here.
            TimeValue totalLeftTime = TimeValue.Zero;

            TRPaper paperContext = TRPaperContext.GetValidRunningPaper();
            Debug.Assert(paper != null);
            // The timing bundle is looked up on the running paper, not on the paper argument; a
            // page outside any bundle yields null.
            TimingBundle timingBundle = paperContext.PaperTiming.GetTimingBundleByPage(pageSID);

            IdentifierList bundlePageSIDs = timingBundle == null ? null :
                timingBundle.GetPageSIDs();

            // 获取页面答题结果
            TelleRio.Biz.Model.Paper.Response.PageResponseList pageResponses = null;

            // 获取页面响应相关统计记录
            PageResponseStatList pageResponseStats = null;

            // 数据库也定义要该要求
            if (bundlePageSIDs == null)
            {
                // Pages outside a timing bundle get empty response and statistics lists, with no
                // database reads.
                pageResponses =
                    new TelleRio.Biz.Model.Paper.Response.PageResponseList();
                pageResponseStats = new PageResponseStatList();
            }
            else
            {
                // Responses are loaded for this page only, while statistics cover every page in
                // its bundle. For example, a page in a three-page bundle gets one page's responses
                // and three pages' statistics.
                IdentifierList tempPageSIDs = new IdentifierList(new string[] { pageSID });
                pageResponses = aapResponsesBLLSvc.GetFinalPageResponses(aapSID, tempPageSIDs);

                pageResponseStats = aapResponsesBLLSvc.GetFinalPageResponseStats(aapSID, bundlePageSIDs);
            }

            // 获取页面标记项
            PageFlagEntryList pageFlagEntries = null;

            // Flag entries are passed as null, so page flags are not part of the page context
            // built here.
            return new TRPageContextData(totalLeftTime, pageResponses, pageFlagEntries, pageResponseStats);
        }
        
        public void ValidateTestingPageNavigatable(AssessmentBase assessment, PaperBase paper, PageBase fromPage, PageBase toPage)
        {
            // 正常的考试应该不会访问
        }

        /// <summary>
        /// The model-object overloads in this region throw; callers must use the SID-based
        /// overloads.
        /// </summary>
        public string LoadApplyAssessmentSID(AssessmentBase assessment)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Find-or-create: an existing enabled applied assessment for this candidate and assessment
        /// is reused; otherwise a new one is inserted and its SID returned.
        /// </summary>
        public string LoadApplyAssessmentSID(string assessmentSID)
        {
            RVApplyAssessmentBLLService aaBLLSvc = GetAABLLService();

            string candidateSID = GetContextCandidateSID();

            // 这里总是创建新的应用考试（如果存在未完成的应用考试则继续考试）
            string aaSID = aaBLLSvc.GetFirstApplyAssessmentSID(candidateSID, assessmentSID,
                Biz.DataField.UsingState.UsingStateValue.Enable);

            if (aaSID != null)
                return aaSID;

            // The new record gets an SID from the current RV context, an enabled state, zero
            // elapsed time, a start time of DateTime.Now and the selecting testing SID.
            CBT_TR_APPLY_ASSESSMENT aaDO = new CBT_TR_APPLY_ASSESSMENT(RVContext.GetValidCurrent().MakeTRAASID(), candidateSID,
                 assessmentSID, DateTime.Now, Biz.DataField.UsingState.EnableIntValue, TimeValue.Zero.ToStandard(),
                 TelleRio.SubSystem.CBT.TestingRun.Testing.TRTestingContext.GetValidSelectingTestingSID());

            ICBTTRApplyAssessmentDAO aaDAO = cbtTRDAOFactory.GetCBTTRApplyAssessmentDAO();
            aaDAO.InsertApplyAssessment(aaDO);

            return aaDO.SID;
        }

        public string LoadApplyAssessmentPaperSID(AssessmentBase assessment, PaperBase paper)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the same find-or-create pattern for the applied paper, but creating one also
        /// inserts a page row for each page of the paper.
        /// </summary>
        public string LoadApplyAssessmentPaperSID(string aaSID, string paperSID)
        {
            // 这个在设计器中无效
            var contextPaper = GetValidPaperContext();
            Debug.Assert(contextPaper != null);
            // The running paper context must already hold the requested paper, because its page
            // set is what gets copied below.
            Debug.Assert(contextPaper.ExistsPaper() && Identifier.EqualSID(contextPaper.PaperSID, paperSID));

            RVApplyAssessmentBLLService aaBLLSvc = GetAABLLService();

            string aapSID = aaBLLSvc.GetApplyAssessmentPaperSID(aaSID, paperSID);
            if (aapSID != null)
                return aapSID;

            CBT_TR_APPLY_ASSESSMENT_PAPER aapDO = new CBT_TR_APPLY_ASSESSMENT_PAPER(RVContext.GetValidCurrent().MakeTRAAPSID(), aaSID,
                paperSID, TelleRio.SubSystem.CBT.TestingRun.Testing.TRTestingContext.GetValidSelectingTestingSID());

            ICBTTRApplyAssessmentPaperDAO aapDAO = cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
            aapDAO.InsertApplyAssessmentPaper(aapDO);

            // One applied-paper page row is inserted for each page the page set enumerates. The
            // paper record is inserted first, and each of these rows carries its SID.
            ICBTTRAAPPageDAO aapPageDAO = GetCBTTRAAPPageDAO();
            var aapPageDOList = TelleRio.SubSystem.CBT.DAL.Adaption.CBTTRAAPPageFactory.MakeEntitiesFromAAPPages(aapDO.SID,
                contextPaper.Paper.PaperPage.GetPageSet().EnumPages());
            foreach (var aapPageDO in aapPageDOList)
            {
                aapPageDAO.InsertAAPPage(aapPageDO);
            }

            return aapDO.SID;
        }

        public PageResponse LoadResponse(AssessmentBase assessment, PaperBase paper, PageBase page)
        {
            throw new NotSupportedException();
        }

        public PageResponse LoadResponse(string aapSID, string pageSID)
        {
            var aapBLLSvc = GetAAPPageResponseBLLService();

            return aapBLLSvc.GetFinalPageResponse(aapSID, pageSID);
        }

        public void SubmitResponse(AssessmentBase assessment, PaperBase paper, PageBase page, PageResponse pageResponse)
        {
            throw new NotSupportedException();
        }

        public void SubmitResponse(string assessmentSID, string paperSID, string pageSID, PageResponse pageResponse)
        {
            throw new NotSupportedException();
        }

        public void SubmitResponseWithAA(string aaSID, string aapSID, string pageSID, PageResponse pageResponse)
        {
            // Read-committed scope: if any of the three writes throws, Complete is never reached
            // and disposing the scope rolls all of them back.
            using (var scope = TelleRio.SubSystem.CBT.DAL.Util.TransactionScopeFactory.MakeReadCommitted())
            {
                DoSubmitTestingPageResponse(aaSID, aapSID, pageSID, pageResponse);
                scope.Complete();
            }
        }

        public void SubmitResponseDuration(string aapSID, string pageSID, float duration)
        {

        }

        public TelleRio.Biz.Model.Paper.Flag.PaperFlag LoadPaperFlag(AssessmentBase assessment, PaperBase paper)
        {
            throw new NotSupportedException();
        }

        public TelleRio.Biz.Model.Paper.Flag.PaperFlag LoadPaperFlag(string aapSID)
        {
            var aapBLLSvc = GetAAPPageFlagBLLService();

            // Wraps every stored flag entry of the applied paper in a PaperFlag.
            return aapBLLSvc.GetPaperFlag(aapSID);
        }

        public PageFlagEntryList LoadPageFlagsByPages(AssessmentBase assessment, PaperBase paper, IdentifierList pageSIDs)
        {
            throw new NotSupportedException();
        }

        public PageFlagEntryList LoadPageFlagsByPages(string aapSID, IdentifierList pageSIDs)
        {
            var aapBLLSvc = GetAAPPageFlagBLLService();

            return aapBLLSvc.GetPageFlagEntriesByPages(aapSID, pageSIDs);
        }

        public void SubmitPageFlag(AssessmentBase assessment, PaperBase paper, PageBase page,
            PageFlagEntryList pageFlagEntries)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// All entries in the list are saved in one transaction, so a failed insert on any entry
        /// rolls back the entries already saved in this call.
        /// </summary>
        public void SubmitPageFlag(string aaSID, string aapSID, string pageSID, PageFlagEntryList pageFlagEntries)
        {
            using (var scope = TelleRio.SubSystem.CBT.DAL.Util.TransactionScopeFactory.MakeReadCommitted())
            {
                DoSubmitTestingPageFlag(aaSID, aapSID, pageSID, pageFlagEntries);
                scope.Complete();
            }
        }

        #endregion
    }
}

/*
 * Drives a computer-based test in review mode through one shared engine object whose state lives
 * in an externally supplied RVTREngineContext. That context holds the assessment, paper and page
 * sub-contexts, plus the data-access, view and event-listener interfaces that every command
 * reaches through the GetValid* helpers. The expected call order is: SetEngineContext; then
 * BeginAssessmentCommand and BeginPaperCommand (or BeginTestingCommand, which does both); then
 * StartNavigate; then Next/Back/Goto commands; then one of the End commands. Each navigation
 * command first saves the view's current page response, then raises a navigating event and reloads
 * the page context for the target page. The file also builds text marking reports and lists the
 * external application families used by file-operation interactions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.TestingRun.Engine;
using TelleRio.SubSystem.CBT.TestingRun.Engine.Event;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.External.Application;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Page;
using TelleRio.SubSystem.CBT.Model.Paper.ActivePage;
using TelleRio.Biz.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.SubSystem.CBT.TestingRun.Data;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.SubSystem.CBT.Model.Session;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Mark.Marking.Handler.Extends.STD;
using TelleRio.Biz.Model.Mark.Marking.Result;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Answer.Set;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Marking.Handler.Set;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.External.Resource;
using TelleRio.SubSystem.CBT.TestingRun.Timeline;

namespace TelleRio.SubSystem.CBT.Review.BLL.Engine
{
    /// <summary>
    /// Implements ITREngine. The class keeps no fields beyond the shared instance and
    /// engineContext, so replacing the context with SetEngineContext resets everything the engine
    /// knows.
    /// </summary>
    public class RVTREngine : ITREngine
    {

        /// <summary>
        /// Created lazily by GetInstance and never replaced, so every caller shares the same engine
        /// and the same engineContext.
        /// </summary>
        private static RVTREngine _instance = null;

        #region 上下文

        /// <summary>
        /// 引擎上下文
        /// </summary>
        private RVTREngineContext engineContext = null;

        #endregion

        #region 静态构造方法

        /// <summary>
        /// 获得引擎的单一实例
        /// </summary>
        /// <returns></returns>
        public static RVTREngine GetInstance()
        {
            // Only the first call constructs the object; every later call returns it unchanged, so
            // a context set by one caller is seen by all the others until ClearEngineContext or
            // SetEngineContext changes it.
            if (_instance == null)
            {
                _instance = new RVTREngine();
            }
            return _instance;
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        private RVTREngine()
        {

        }

        #endregion

        #region 引擎事件方法：仅外观方法调用

        /// <summary>
        /// 引擎载入试卷开始事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineBeginLoadPaperNotify(TREngineBeginLoadPaperNotifyEventArgs args)
        {
            // Each forwarder below follows this pattern: an event is passed on only when the
            // context reports a listener, and is otherwise dropped without error.
            // GetValidEngineContext asserts that a context exists.
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineBeginLoadPaperNotify(args);
            }
        }

        /// <summary>
        /// 引擎载入试卷完成事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndLoadPaperNotify(TREngineEndLoadPaperNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndLoadPaperNotify(args);
            }
        }

        /// <summary>
        /// 引擎页面导航进行事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEnginePageNavigatingNotify(TREnginePageNavigatingNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEnginePageNavigatingNotify(args);
            }
        }

        /// <summary>
        /// 引擎载入页面开始事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineBeginLoadPageNotify(TREngineBeginLoadPageNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineBeginLoadPageNotify(args);
            }
        }

        /// <summary>
        /// 引擎载入页面完成事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndLoadPageNotify(TREngineEndLoadPageNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndLoadPageNotify(args);
            }
        }

        /// <summary>
        /// 引擎结束节事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndSectionNotify(TREngineEndSectionNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndSectionNotify(args);
            }
        }

        /// <summary>
        /// 引擎结束试卷事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndPaperNotify(TREngineEndPaperNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndPaperNotify(args);
            }
        }

        /// <summary>
        /// 引擎结束考试事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndAssessmentNotify(TREngineEndAssessmentNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndAssessmentNotify(args);
            }
        }

        /// <summary>
        /// 引擎结束测验事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndTestingNotify(TREngineEndTestingNotifyEventArgs args)
        {
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndTestingNotify(args);
            }
        }

        /// <summary>
        /// 引擎结束测验运行事件回调
        /// </summary>
        /// <param name="args">事件参数</param>
        protected void OnTestingEngineEndTestingRunNotify(TREngineEndTestingRunNotifyEventArgs args)
        {
            // Raised by SubmitPageResponse when the session token is rejected, so a listener can
            // stop the run.
            if (GetValidEngineContext().ExistsEngineEventListener())
            {
                GetValidEngineEventListener().OnTestingEngineEndTestingRunNotify(args);
            }
        }

        #endregion

        #region 容器上下文数据初始化

        /// <summary>
        /// 载入当前试卷的上下文数据
        /// </summary>
        /// <param name="assessment">考试</param>
        /// <param name="paper">试卷</param>
        protected void LoadPaperContextData(AssessmentBase assessment, TRPaper paper)
        {
            // The returned data is used here only for its stored section-sheet setting content;
            // responses and flags are loaded separately below.
            TRPaperContextData data = GetValidEngineDataAccess().LoadPaperContext(assessment, paper);

            TRPaperContext paperContext = GetValidPaperContext();
            // Navigation, StartNavigate and the SN-mapping queries all read PaperTiming from the
            // paper context, not from the paper. It must therefore be copied here before any page
            // is loaded.
            paperContext.PaperTiming = paperContext.Paper.PaperTiming;
            // A new timeline runtime manager is built from the paper's timeline on every paper
            // load, replacing any previous one.
            paperContext.PaperTimelineRuntimeManager = new TestingTimelineRuntimeManager(
                paperContext.Paper.PaperTimeline
            );

            // Keyed by ApplyAssessmentPaperSID, which BeginPaperCommand sets before calling this
            // method; with that SID unset this lookup has no paper to load.
            PageResponseList paperFinalResponses = GetValidEngineDataAccess().LoadFinalPageResponseByPaper(paperContext.ApplyAssessmentPaperSID);
            foreach (PageResponse paperResponse in paperFinalResponses)
            {
                // Each loaded response gets the same entry binding that SubmitPageResponse applies
                // after a save, so cached and newly submitted responses are in the same state.
                paperResponse.InitPREntriesBinding();
            }
            // The whole response cache is replaced. RequestSubmitPageResponseAnswer compares later
            // submissions against these final responses to decide whether anything changed.
            paperContext.PaperPageResponseCache = new TRPaperPageResponseCache(paperFinalResponses);

            PageFlagEntryList paperFlagEntries = GetValidEngineDataAccess().LoadFinalPageFlagEntriesByPaper(paperContext.ApplyAssessmentPaperSID);
            // The flag cache is rebuilt from stored final flags. LoadPageContextData filters it
            // per timing bundle, and SubmitPageFlag saves into it.
            paperContext.PaperPageFlagCache = new TRPaperPageFlagCache(paperFlagEntries);

            // With no stored setting, a fresh one is created whose AccessTimesStat is built from
            // the paper's section sheets; otherwise the stored XML is parsed.
            if (PaperUISectionSheet.Setting.IsEmptyContent(data.CurrentPaperUISectionSheetSettingContent))
            {
                paperContext.PaperUISectionSheetSetting = new PaperUISectionSheet.Setting();
                paperContext.PaperUISectionSheetSetting.AccessTimesStat = PaperUISectionSheet.AccessTimesStat.MakeFromPaperUISectionSheets(paperContext.Paper.PaperUISectionSheet);
            }
            else
            {
                paperContext.PaperUISectionSheetSetting = PaperUISectionSheet.Setting.LoadFromXml(data.CurrentPaperUISectionSheetSettingContent);
            }

            // Only the end-load event is raised here; the matching begin-load event is raised by
            // BeginPaperCommand before the paper is selected.
            TREngineEndLoadPaperNotifyEventArgs eventArgs = new TREngineEndLoadPaperNotifyEventArgs((string)null);
            this.OnTestingEngineEndLoadPaperNotify(eventArgs);
        }

        /// <summary>
        /// 载入当前页面的上下文数据
        /// </summary>
        /// <param name="page">页面</param>
        protected void LoadPageContextData(PageBase page)
        {
            //通知：载入页面开始事件回调
            OnTestingEngineBeginLoadPageNotify(
                TREngineBeginLoadPageNotifyEventArgs.Empty
            );

            // Requires the current assessment and paper to be set already, which
            // BeginAssessmentCommand and BeginPaperCommand do.
            TRPageContextData data = GetValidEngineDataAccess().LoadPageContext(GetCurrentAssessment(), GetCurrentPaper(), page);
            TRPageContext pageContext = GetValidPageContext();

            // The page context is updated in place rather than replaced, so fields not assigned
            // below keep whatever values they already had.
            pageContext.Page = page;
            pageContext.PageTimingRemain = data.GetPageRemain();
            pageContext.RelFinalPageResponses = data.RelFinalPageResponses;
            pageContext.RelFinalPageResponseStats = data.RelFinalPageResponseStats;

            // Flags are gathered for every page in the same timing bundle as this page, not just
            // for this page. GetPageFlagEntriesByCurrentPage then narrows them to the page, while
            // GetRelPageFlagEntriesByCurrentPage returns the whole set.
            TimingBundle timingBundle = GetValidPaperContext().Paper.PaperTiming
                .GetTimingBundleByPage(page.GetSID());
            // A page outside any timing bundle passes null as the page list; the result then
            // depends on how GetPageFlagEntriesByPages treats null.
            IdentifierList thisTimingPageIDs = (null == timingBundle) ? null : timingBundle.GetPageSIDs();
            // The filtered entries are wrapped in a new PageFlagEntryList before being stored in
            // the page context.
            pageContext.RelFinalPageFlagEntries = new PageFlagEntryList(
                GetValidPaperContext().PaperPageFlagCache.GetPageFlagEntries().GetPageFlagEntriesByPages(thisTimingPageIDs)
            );

            //通知：载入页面完成事件回调
            OnTestingEngineEndLoadPageNotify(
                TREngineEndLoadPageNotifyEventArgs.Empty
            );
        }

        #endregion

        #region 状态验证方法

        /// <summary>
        /// 验证页面导航
        /// </summary>
        /// <param name="fromPage">来源页面</param>
        /// <param name="toPage">到达页面</param>
        protected void ValidatePageNavigatable(PageBase fromPage, PageBase toPage)
        {
            // The routing check is delegated to data access together with the current assessment
            // and paper; whatever that call does on a rejected route reaches the caller directly.
            GetValidEngineDataAccess().ValidateTestingPageNavigatable(GetCurrentAssessment(), GetCurrentPaper(), fromPage, toPage);
        }

        #endregion

        #region 界面事务方法

        /// <summary>
        /// 是否存在当前试卷
        /// </summary>
        /// <returns>判断是否存在结果值</returns>
        protected bool ExistsCurrentPaper()
        {
            // True when the paper context holds a paper.
            return !(null == GetCurrentPaper());
        }

        /// <summary>
        /// 是否存在当前节
        /// </summary>
        /// <returns>判断是否存在结果值</returns>
        protected bool ExistsCurrentSection()
        {
            // True only when GetCurrentSection resolves all of paper, page and section SID.
            return !(null == GetCurrentSection());
        }

        /// <summary>
        /// 是否存在当前页面
        /// </summary>
        /// <returns>判断是否存在结果值</returns>
        protected bool ExistsCurrentPage()
        {
            // True when the page context holds a page; EndSectionCommand and
            // ForceEndSectionCommand clear it, making this false.
            return !(null == GetCurrentPage());
        }

        /// <summary>
        /// 获得当前考试
        /// </summary>
        /// <returns>考试实体对象</returns>
        public TRAssessment GetCurrentAssessment()
        {
            return GetValidAssessmentContext().Assessment;
        }

        /// <summary>
        /// 获得当前试卷
        /// </summary>
        /// <returns>试卷实体对象</returns>
        public TRPaper GetCurrentPaper()
        {
            return GetValidPaperContext().Paper;
        }

        /// <summary>
        /// 获得当前节
        /// </summary>
        /// <returns>节结构实体对象</returns>
        public SectionStruct GetCurrentSection()
        {
            // The section is derived from the current page through three steps: paper, then page,
            // then the page's section SID from the element query. A missing paper, a missing page
            // or an empty section SID each returns null.
            TRPaper paper = GetCurrentPaper();
            if (null == paper) return null;

            PageBase page = GetCurrentPage();
            if (null == page) return null;

            ICBTPaperElementQuery QB = GetCurrentPaperElementQuery();
            string sectionSID = QB.SelectSectionSIDByPageSID(page.GetSID());
            if (Identifier.IsEmpty(sectionSID)) return null;

            // The section struct is looked up by SID among all section structs the paper structure
            // returns.
            return paper.PaperStruct.GetAllSectionStructs().GetSectionStructBySID(sectionSID);
        }

        /// <summary>
        /// 获得当前页面
        /// </summary>
        /// <returns>页面实体对象</returns>
        public PageBase GetCurrentPage()
        {
            return GetValidPageContext().Page;
        }

        /// <summary>
        /// 获得当前试卷的元素检索器
        /// </summary>
        /// <returns>试卷元素检索器</returns>
        public ICBTPaperElementQuery GetCurrentPaperElementQuery()
        {
            // This is the TRElementDictionary built from the paper in BeginPaperCommand; before
            // that it holds whatever the paper context was given.
            return GetValidPaperContext().PaperElementDictionary;
        }


        /// <summary>
        /// 获得当前试卷的计时运行时管理器
        /// </summary>
        /// <returns>计时运行时管理器</returns>
        public TestingTimelineRuntimeManager GetCurrentPaperTimelineRuntimeManager()
        {
            // Set by LoadPaperContextData from the paper timeline.
            return GetValidPaperContext().PaperTimelineRuntimeManager;
        }

        #endregion

        #region 考试状态统计方法

        /// <summary>
        /// 取得总体工作状态
        /// </summary>
        /// <returns>考试状态统计数据</returns>
        public TRAssessmentStatContextData LoadTestingAssessmentStatContext()
        {

            // The view's pending answers are saved first, so the statistics loaded next include
            // the answers on screen.
            if (ExistsCurrentPage())
            {
                PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
                SubmitPageResponse(currentPageResponse);
            }

            // The statistics come entirely from data access for the current assessment and paper.
            TRAssessmentStatContextData result =
                GetValidEngineDataAccess().LoadTestingAssessmentStatContext(GetCurrentAssessment(), GetCurrentPaper());
            return result;
        }

        #endregion

        #region 页面作答提交方法

        /// <summary>
        /// 申请提交当前页面作答
        /// </summary>
        /// <param name="pageResponse">页面作答</param>
        /// <returns></returns>
        protected bool RequestSubmitPageResponseAnswer(PageResponse pageResponse)
        {
            // Returns true when a full submit is needed, and updates the cache as a side effect.
            // Example: if page P has no cached response, the response is added and true is
            // returned. If P is cached with an equal answer, nothing changes and false is
            // returned.
            TRPaperPageResponseCache cache = GetValidPaperContext().PaperPageResponseCache;
            if (!cache.ExistsPageResponseByPage(pageResponse))
            {
                cache.AddPageResponse(pageResponse);
                return true;
            }
            else
            {
                // Only the answers are compared, through EqualsPageResponseAnswer, so a response
                // that differs only in fields that comparison ignores counts as unchanged.
                bool hasChanged = !TRPaperPageResponseCache.EqualsPageResponseAnswer(
                    cache.GetPageResponseByPage(pageResponse.Page), pageResponse
                );
                if (hasChanged)
                {
                    cache.ReplacePageResponseByPage(pageResponse);
                }
                // False tells SubmitPageResponse to store only the duration.
                return hasChanged;
            }
        }

        /// <summary>
        /// 提交当前页面答案
        /// </summary>
        /// <param name="pageResponse">提交页面作答</param>
        public void SubmitPageResponse(PageResponse pageResponse)
        {
            // Returns quietly when there is no response or no engine context; this runs before any
            // GetValid* call, so it is the only guard that avoids their assertion.
            if ((null == pageResponse) || (!ExistsEngineContext())) return;

            try
            {
                // Unchanged answers cause only the time spent to be stored, keyed by the applied
                // paper SID and the page, with the duration converted by ToStandard.
                if (!RequestSubmitPageResponseAnswer(pageResponse))
                {
                    GetValidEngineDataAccess().SubmitResponseDuration(GetValidPaperContext().ApplyAssessmentPaperSID, pageResponse.Page, pageResponse.Duration.ToStandard());
                    return;
                }

                // The cache was already updated by RequestSubmitPageResponseAnswer, so submitting
                // the same answer again right after this will be treated as unchanged.
                GetValidEngineDataAccess().SubmitResponseWithAA(
                    GetValidAssessmentContext().ApplyAssessmentSID,
                    GetValidPaperContext().ApplyAssessmentPaperSID,
                    pageResponse.SID,
                    pageResponse
                );

                //将交互答案绑定到页面
                pageResponse.InitPREntriesBinding();
            }
            catch (SessionTokenInvalidException)
            {
                // A rejected session token ends the run with a true flag and a message stating, in
                // Chinese, that the session identifier is invalid because the user logged in on
                // another host. Other exceptions are not caught here.
                TREngineEndTestingRunNotifyEventArgs eventArgs = new TREngineEndTestingRunNotifyEventArgs(true, "会话标识无效，已在其他主机登录");
                OnTestingEngineEndTestingRunNotify(eventArgs);
                return;
            }
        }

        /// <summary>
        /// 提交当前页面标记
        /// </summary>
        /// <param name="pageFlagEntries">提交页面标记明细集</param>
        public void SubmitPageFlag(IPageFlagEntryCollection pageFlagEntries)
        {
            // These checks are Debug.Assert, so they are compiled out of release builds and
            // nothing here blocks a missing SID there.
            TRAssessmentContext assessmentContext = GetValidAssessmentContext();
            System.Diagnostics.Debug.Assert(assessmentContext.ExistsApplyAssessmentSID());

            TRPaperContext paperContext = GetValidPaperContext();
            System.Diagnostics.Debug.Assert(paperContext.ExistsApplyAssessmentPaperSID());

            TRPageContext pageContext = GetValidPageContext();
            System.Diagnostics.Debug.Assert(pageContext.ExistsPage());

            // The cache is updated before the data-access write. The page context's
            // RelFinalPageFlagEntries is not reassigned here; it is rebuilt from this cache on the
            // next LoadPageContextData.
            GetValidPaperContext().PaperPageFlagCache.SavePageFlagEntries(
                pageFlagEntries
            );

            // The entries are sent formatted with the current page SID, together with the applied
            // assessment and paper SIDs.
            GetValidEngineDataAccess().SubmitPageFlag(
                assessmentContext.ApplyAssessmentSID,
                paperContext.ApplyAssessmentPaperSID,
                pageContext.PageSID,
                PageFlagEntryList.FormatPageFlagEntriesWithPage(
                    pageContext.PageSID,
                    pageFlagEntries
                )
            );
        }

        #endregion

        #region 页面导航方法

        /// <summary>
        /// 提交页面作答命令
        /// </summary>
        public void SubmitResponseCommand()
        {
            // Saves the view's current response without moving to another page; it does nothing
            // when no page is loaded.
            if (ExistsCurrentPage())
            {
                PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
                SubmitPageResponse(currentPageResponse);
            }
        }

        /// <summary>
        /// 验证后退页面命令
        /// </summary>
        public void ValidateBackPageCommand()
        {
            /* 完整的的必要Shell校验步骤：
               1、使用引擎数据上下文中获得当前页面数据
               2、验证当前页面可完成：
                  a)当前页面定时结束
            */

            //暂无需校验
        }

        /// <summary>
        /// 后退页面命令
        /// </summary>
        public void BackPageCommand()
        {
            // Saves the current response before leaving. It returns early only when the current
            // page is the first page of the whole page set; a page at the start of a timing bundle
            // is handled by GetBackValidPage below.
            if (ExistsCurrentPage())
            {
                PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
                SubmitPageResponse(currentPageResponse);

                if (GetCurrentPaper().PaperPage.GetPageSet().IsFirstPage(GetCurrentPage()))
                {
                    return; //已处于第一个页面，无需再操作后退！
                }
            }

            /* 完整的的必要Shell步骤：
               1、调用ValidateBackPageCommand方法
               2、获得上一页面
               3、验证页面的路由
               4、通知用户接口：界面的页面导航
               5、加载上下文数据
            */

            //容器业务可以使用的步骤（上面过于简化的步骤！）：
            PageBase thisPage = GetCurrentPage();
            // Backward movement is limited to the page refers of the current page's timing bundle.
            TimingBundle pageTimingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(thisPage);
            System.Diagnostics.Debug.Assert(null != pageTimingBundle);
            TRPaperPageReferNavigation pageReferNavigation = new TRPaperPageReferNavigation(GetCurrentPaper().PaperPage.GetPageSet(), GetValidPaperContext().PaperElementDictionary);
            PageIdentifierRefer currentPageRefer = new PageIdentifierRefer(thisPage.GetSID());
            // Finds the previous valid page within that bundle, starting from the current page's
            // SID.
            PageBase validLastPage = pageReferNavigation.GetBackValidPage(currentPageRefer, pageTimingBundle.GetPageRefers());
            System.Diagnostics.Debug.Assert(null != validLastPage);

            // Raised while the page context still holds the old page, so GetCurrentPage here is
            // the page being left.
            OnTestingEnginePageNavigatingNotify(
                    TREnginePageNavigatingNotifyEventArgs.MakeFromPage(GetCurrentPage(), validLastPage)
            );

            // Replaces the page context with the target page, raising the begin-load and end-load
            // page events around the load.
            LoadPageContextData(
                validLastPage
            );
        }

        /// <summary>
        /// 强制后退页面命令
        /// </summary>
        public void ForceBackPageCommand()
        {
            //暂无
        }

        /// <summary>
        /// 验证前进页面命令
        /// </summary>
        public void ValidateNextPageCommand()
        {
            /* 完整的的必要Shell校验步骤：
               1、使用引擎数据上下文中获得当前页面数据
               2、验证当前页面可完成：
                  a)当前页面定时结束
            */

            //暂无需校验
        }

        /// <summary>
        /// 前进页面命令
        /// </summary>
        public void NextPageCommand()
        {
            // Saves the current response before moving forward.
            if (ExistsCurrentPage())
            {
                //提交页面作答
                PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
                SubmitPageResponse(currentPageResponse);
            }

            /* 完整的的必要Shell步骤：
               1、调用ValidateNextPageCommand方法
               2、获得下一页面
               3、验证页面的路由
               4、加载上下文数据
            */

            //容器业务可以使用的步骤（上面过于简化的步骤！）：
            PageBase thisPage = GetCurrentPage();
            // As with BackPageCommand, the next page is searched only among the page refers of the
            // current page's timing bundle.
            TimingBundle pageTimingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(thisPage);
            System.Diagnostics.Debug.Assert(null != pageTimingBundle);
            TRPaperPageReferNavigation pageReferNavigation = new TRPaperPageReferNavigation(GetCurrentPaper().PaperPage.GetPageSet(), GetValidPaperContext().PaperElementDictionary);
            PageIdentifierRefer currentPageRefer = new PageIdentifierRefer(thisPage.GetSID());
            // Unlike BackPageCommand, there is no early return here when at the end.
            // IsNextEnabledByCurrentPage reports whether a next valid page exists in the bundle.
            PageBase validNextPage = pageReferNavigation.GetNextValidPage(currentPageRefer, pageTimingBundle.GetPageRefers());

            // The navigating event is raised before LoadPageContextData, so the listener still
            // sees the old page as current.
            System.Diagnostics.Debug.Assert(null != validNextPage);
            OnTestingEnginePageNavigatingNotify(
                TREnginePageNavigatingNotifyEventArgs.MakeFromPage(GetCurrentPage(), validNextPage)
            );
            LoadPageContextData(
                validNextPage
            );
        }

        /// <summary>
        /// 强制前进页面命令
        /// </summary>
        public void ForceNextPageCommand()
        {
            //暂无
        }

        /// <summary>
        /// 验证跳转页面命令
        /// </summary>
        /// <param name="pageSID">跳转的页面标识符</param>
        public void ValidateGotoPageCommand(string pageSID)
        {
            /* 完整的的必要Shell校验步骤：
              1、页面跳转依赖策略的校验
              2、使用引擎数据上下文中获得当前页面数据
              3、验证当前页面可完成：
                 a)显露此页面
                 b)当前页面定时未结束
                 c)普通页面设置了无限制
           */

            //暂无需校验
        }


        /// <summary>
        /// 跳转页面命令
        /// </summary>
        /// <param name="pageSID">跳转的页面标识符</param>
        public void GotoPageCommand(string pageSID)
        {
            // Saves the current response when a page is loaded; StartNavigate calls this with no
            // page loaded, so nothing is saved on the first jump.
            if (ExistsCurrentPage())
            {

                //提交页面作答
                PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
                SubmitPageResponse(currentPageResponse);
            }

            /* 完整的的必要Shell步骤：
               1、调用ValidateGotoPageCommand方法
               2、跳转到指定页面
               3、验证页面的路由
               4、加载上下文数据
            */

            //容器业务可以使用的步骤（上面过于简化的步骤！）：
            PageBase gotoPage = GetCurrentPaper().PaperPage.GetPageSet().GetPageBySID(pageSID);
            // The target is looked up in the whole page set by SID, not limited to a timing bundle
            // as Back and Next are.
            System.Diagnostics.Debug.Assert(null != gotoPage);

            // The from-page is null when no page is loaded yet, as on the first jump from
            // StartNavigate.
            OnTestingEnginePageNavigatingNotify(
                TREnginePageNavigatingNotifyEventArgs.MakeFromPage(GetCurrentPage(), gotoPage)
            );

            // Loading the target page makes it current for all later queries and commands.
            LoadPageContextData(
                gotoPage
            );
        }

        /// <summary>
        /// 强制跳转页面命令
        /// </summary>
        /// <param name="pageSID">跳转的页面标识符</param>
        public void ForceGotoPageCommand(string pageSID)
        {
            //暂无
        }

        #endregion

        #region 引擎命令方法

        /// <summary>
        /// 开始节命令
        /// </summary>
        /// <param name="sectionSID">节实体标识符(选)</param>
        public void BeginSectionCommand(string sectionSID = null)
        {
            //暂无
        }

        /// <summary>
        /// 验证结束节命令
        /// </summary>
        public void ValidateEndSectionCommand()
        {
            /* 完整的的必要Shell校验步骤：
              1、容器允许结束节
              2、使用引擎数据上下文中获得当前页面数据
              3、验证当前页面可完成：
                 a)当前页面为节间值守页面
            */

            //暂无需校验
        }

        /// <summary>
        /// 结束节命令
        /// </summary>
        public void EndSectionCommand()
        {
            /* 完整的的必要Shell步骤：
               1、调用ValidateEndSectionCommand方法
               2、使用引擎数据上下文中获得当前页面数据，并提交作答结果
               3、结束节
             */

            //容器业务可以使用的步骤（上面过于简化的步骤！）：

            if (!ExistsCurrentPage()) return;

            // A page outside any timing bundle is handled as a plain move to the next page, which
            // also saves the response.
            TimingBundle thisTimingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(GetCurrentPage());
            if (null == thisTimingBundle)
            {
                NextPageCommand();
                return;
            }

            PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
            // The response is saved before the page context is cleared, because the view's
            // response is read only while a page is current.
            SubmitPageResponse(currentPageResponse);

            // After clearing, ExistsCurrentPage is false, so later section, navigation-save and
            // query commands take their no-page paths.
            GetValidPageContext().Clear();

            // The listener learns the section ended only after the save and the clear.
            OnTestingEngineEndSectionNotify(
                TREngineEndSectionNotifyEventArgs.Empty
            );
        }

        /// <summary>
        /// 强制结束节命令
        /// </summary>
        public void ForceEndSectionCommand()
        {
            // Performs the same steps as EndSectionCommand; EndTestingCommand calls this one.
            if (!ExistsCurrentPage()) return;

            TimingBundle thisTimingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(GetCurrentPage());
            if (null == thisTimingBundle)
            {
                NextPageCommand();
                return;
            }

            PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
            SubmitPageResponse(currentPageResponse);

            GetValidPageContext().Clear();

            OnTestingEngineEndSectionNotify(
                TREngineEndSectionNotifyEventArgs.Empty
            );
        }

        /// <summary>
        /// 开始试卷命令
        /// </summary>
        /// <param name="paperSID">试卷标识符(选)</param>
        public void BeginPaperCommand(string paperSID = null)
        {
            // Although the parameter is optional, a null paper SID is not supported; this is only
            // a Debug check.
            System.Diagnostics.Debug.Assert(null != paperSID);

            // BeginAssessmentCommand must have run first, since the assessment and its applied SID
            // are read below.
            TRAssessmentContext assessmentContext = GetValidAssessmentContext();
            System.Diagnostics.Debug.Assert(null != assessmentContext);
            System.Diagnostics.Debug.Assert(assessmentContext.ExistsAssessment());
            System.Diagnostics.Debug.Assert(assessmentContext.ExistsApplyAssessmentSID());

            //通知：载入试卷开始事件回调
            OnTestingEngineBeginLoadPaperNotify(
                TREngineBeginLoadPaperNotifyEventArgs.Empty
            );

            TRPaperContext paperContext = GetValidPaperContext();
            // Selects the paper from the assessment's papers by SID. Trace.Assert stays active in
            // release builds, unlike the Debug.Assert calls around it.
            paperContext.Paper = assessmentContext.Assessment.GetTRPapers().GetBySID(paperSID);
            System.Diagnostics.Trace.Assert(paperContext.ExistsPaper());
            //将试卷中检索器缓冲到引擎的试卷上下文中来
            paperContext.PaperElementDictionary = TRElementDictionary.Make(paperContext.Paper);

            // The applied paper SID is resolved from the applied assessment SID and the paper SID.
            // LoadPaperContextData uses it for responses and flags, so it must be set before that
            // call.
            paperContext.ApplyAssessmentPaperSID = GetValidEngineDataAccess().LoadApplyAssessmentPaperSID(
                assessmentContext.ApplyAssessmentSID,
                paperSID
            );
            System.Diagnostics.Debug.Assert(paperContext.ExistsPaper());
            System.Diagnostics.Debug.Assert(paperContext.ExistsApplyAssessmentPaperSID());

            // The paper is started in storage before its context data is loaded.
            GetValidEngineDataAccess().StartPaper(GetValidAssessmentContext().Assessment, GetValidPaperContext().Paper);

            //载入试卷容器上下文数据
            LoadPaperContextData(
                GetValidAssessmentContext().Assessment,
                GetValidPaperContext().Paper
            );
        }

        /// <summary>
        /// 验证结束试卷命令
        /// </summary>
        public void ValidateEndPaperCommand()
        {
            /* 完整的的必要Shell校验步骤：
               1、容器允许结束试卷
               2、使用引擎数据上下文中获得当前页面数据
               3、验证当前页面可完成：
                 a)当前页面为节间值守页面
            */

            //暂无需校验
        }

        /// <summary>
        /// 结束试卷命令
        /// </summary>
        public void EndPaperCommand()
        {
            // FinishPaper is followed by the end-paper event; the contexts are left in place,
            // unlike in EndAssessmentCommand.
            System.Diagnostics.Trace.Assert(GetValidAssessmentContext().ExistsAssessment());
            System.Diagnostics.Trace.Assert(GetValidPaperContext().ExistsApplyAssessmentPaperSID());

            GetValidEngineDataAccess().FinishPaper(
                GetValidAssessmentContext().Assessment,
                GetValidPaperContext().Paper
            );

            OnTestingEngineEndPaperNotify(TREngineEndPaperNotifyEventArgs.Empty);
        }

        /// <summary>
        /// 结束带有考试的试卷命令
        /// </summary>
        public void EndPaperWithAssessmentCommand()
        {
            // Same as EndPaperCommand but calls FinishPaperWithAssessment; this is the path
            // EndTestingCommand uses.
            System.Diagnostics.Debug.Assert(GetValidAssessmentContext().ExistsAssessment());
            System.Diagnostics.Debug.Assert(GetValidPaperContext().ExistsApplyAssessmentPaperSID());

            GetValidEngineDataAccess().FinishPaperWithAssessment(
                GetValidAssessmentContext().Assessment,
                GetValidPaperContext().Paper
            );

            OnTestingEngineEndPaperNotify(TREngineEndPaperNotifyEventArgs.Empty);
        }

        /// <summary>
        /// 强制结束试卷命令
        /// </summary>
        public void ForceEndPaperCommand()
        {
            //暂无
        }

        /// <summary>
        /// 开始考试命令
        /// </summary>
        /// <param name="assessmentSID">考试标识符(选)</param>
        public void BeginAssessmentCommand(string assessmentSID = null)
        {
            // Runs load assessment, then applied assessment SID, then tip reset, then
            // StartAssessment, in that order; BeginPaperCommand asserts the first two.
            System.Diagnostics.Debug.Assert(null != assessmentSID);

            TRAssessmentContext assessmentContext = GetValidAssessmentContext();
            assessmentContext.Assessment = GetValidEngineDataAccess().LoadAssessmentBySID(assessmentSID);

            System.Diagnostics.Trace.Assert(assessmentContext.ExistsAssessment());

            // The applied SID is looked up by the loaded assessment's own SID, not by the
            // argument.
            assessmentContext.ApplyAssessmentSID =
                GetValidEngineDataAccess().LoadApplyAssessmentSID(assessmentContext.Assessment.GetSID());
            System.Diagnostics.Debug.Assert(assessmentContext.ExistsApplyAssessmentSID());

            // The remaining-time tip starts at zero for every new assessment.
            assessmentContext.TimingRemainTip = TimeValue.Zero;

            // Reads the assessment back through the context just assigned above.
            GetValidEngineDataAccess().StartAssessment(GetValidAssessmentContext().Assessment);
        }

        /// <summary>
        /// 验证结束考试命令
        /// </summary>
        public void ValidateEndAssessmentCommand()
        {
            /* 完整的的必要Shell校验步骤：
              1、容器允许结束考试
              2、使用引擎数据上下文中获得当前页面数据
              3、验证当前页面可完成：
                 a)当前页面为节间值守页面
            */

            //暂无需校验
        }

        /// <summary>
        /// 结束考试命令
        /// </summary>
        public void EndAssessmentCommand()
        {
            // Storage is finished first; then the assessment, paper and page contexts are cleared,
            // so later queries find no current assessment, paper or page.
            System.Diagnostics.Trace.Assert(GetValidAssessmentContext().ExistsAssessment());

            GetValidEngineDataAccess().FinishAssessment(GetValidAssessmentContext().Assessment);

            GetValidEngineContext().ClearAssessmentContext();
            GetValidEngineContext().ClearPaperContext();
            GetValidEngineContext().ClearPageContext();
        }

        /// <summary>
        /// 强制结束考试命令
        /// </summary>
        public void ForceEndAssessmentCommand()
        {
        }

        /// <summary>
        /// 开始测验命令
        /// </summary>
        /// <param name="testingSID">测验配对标识符(选)</param>
        public void BeginTestingCommand(string testingSID = null)
        {
            // Resolves the assessment and its paper from the testing SID and begins both. It does
            // not call StartNavigate, which also needs StartBizSectionSID set on the engine
            // context.
            TRAssessment assessment = GetValidEngineDataAccess().LookupAssessment(testingSID);
            System.Diagnostics.Debug.Assert(null != assessment);
            BeginAssessmentCommand(assessment.SID);

            TRPaper paper = this.GetValidEngineDataAccess().LookupPaper(assessment);
            System.Diagnostics.Debug.Assert(null != paper);
            // The paper comes from LookupPaper for the assessment, so only that one paper is
            // begun.
            BeginPaperCommand(paper.SID);
        }

        /// <summary>
        /// 验证结束测验命令
        /// </summary>
        public void ValidateEndTestingCommand()
        {
            /* 完整的的必要Shell校验步骤：
              1、容器允许结束测验
              2、使用引擎数据上下文中获得当前页面数据
              3、验证当前页面可完成：
                 a)当前页面为节间值守页面
            */

            if (!ExistsCurrentPage()) return;

            // Despite its name, this validation saves the current page response when a page is
            // loaded.
            PageResponse currentPageResponse = GetValidEngineView().GetTestingPageResponse();
            SubmitPageResponse(currentPageResponse);
        }

        /// <summary>
        /// 结束测验命令
        /// </summary>
        public void EndTestingCommand()
        {
            // Ends the current section (saving and clearing the page), then finishes the paper
            // together with the assessment. It neither clears the assessment context nor raises
            // the end-testing event.
            System.Diagnostics.Debug.Assert(null != GetCurrentPaper());
            System.Diagnostics.Debug.Assert(null != GetCurrentAssessment());

            ForceEndSectionCommand();
            EndPaperWithAssessmentCommand();
        }

        /// <summary>
        /// 强制结束测验命令
        /// </summary>
        public void ForceEndTestingCommand()
        {
            // Finishes the paper, then the assessment (which clears all contexts), then raises the
            // end-testing event. The current page response is not saved on this path.
            EndPaperCommand();
            EndAssessmentCommand();

            OnTestingEngineEndTestingNotify(TREngineEndTestingNotifyEventArgs.Empty);
        }

        #endregion

        #region 即时查询方法

        /* >>>> 各种数据查询 <<<< */

        /// <summary>
        /// 当前页面的定时剩余查询
        /// </summary>
        /// <returns>定时剩余时间段值对象</returns>
        public TimeValue GetTimingRemainByCurrentPage()
        {
            // Reads the static TRPageContext.Running rather than the engine context's page
            // context.
            return TRPageContext.Running.PageTimingRemain;
        }

        /// <summary>
        /// 获得当前页面的相关SN映射查询
        /// </summary>
        /// <returns>SN映射集</returns>
        public SNMappingList GetSNMappingsByCurrentPage()
        {
            // Covers every page in the current page's timing bundle; GetSNMappingsInCurrentPage
            // covers the current page alone.
            TimingBundle timingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(GetCurrentPage());
            PageItemElementPathsDictionary pageItemPaths = GetCurrentPaperElementQuery().
                                                    SelectItemElementPathsByPageSIDs(timingBundle.GetPageSIDs());//页面有关的所有ElementPath

            // Keeps only the paper's SN mappings whose paths belong to items on those pages.
            return pageItemPaths.SelectSNMappingsByPaths(GetCurrentPaper().PaperSNMapping.SNMappings);
        }

        /// <summary>
        /// 获得当前页面中的相关SN映射查询
        /// </summary>
        /// <returns>SN映射集</returns>
        public SNMappingList GetSNMappingsInCurrentPage()
        {
            TimingBundle timingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(GetCurrentPage());
            // A one-element list holding just the current page SID limits the item paths to this
            // page.
            IdentifierList pageSIDs = new IdentifierList(new string[]{GetCurrentPage().GetSID()});
            PageItemElementPathsDictionary pageItemPaths = GetCurrentPaperElementQuery().
                                                    SelectItemElementPathsByPageSIDs(pageSIDs);//页面有关的所有ElementPath

            return pageItemPaths.SelectSNMappingsByPaths(GetCurrentPaper().PaperSNMapping.SNMappings);
        }

        /// <summary>
        /// 当前页面的相关页面作答查询
        /// </summary>
        /// <returns>页面作答实体对象</returns>
        public PageResponse GetPageResponseByCurrentPage()
        {
            // Returns the first response for the current page among the bundle-wide responses
            // loaded by LoadPageContextData.
            return GetValidPageContext().RelFinalPageResponses.GetFirstByPage(GetValidPageContext().PageSID);
        }

        /// <summary>
        /// 当前页面的相关页面作答明细查询
        /// </summary>
        /// <returns>页面作答明细集</returns>
        public IPageResponseEntryCollection GetRelPageResponseEntriesByCurrentPage()
        {
            // Entries come from all related final responses, not only the current page's.
            return GetValidPageContext().RelFinalPageResponses.GetPageResponseEntries();
        }

        /// <summary>
        /// 当前页面的相关页面作答统计明细查询
        /// </summary>
        /// <returns>页面作答明细集</returns>
        public IPageResponseEntryStatCollection GetRelPageResponseEntryStatsByCurrentPage()
        {
            return GetValidPageContext().RelFinalPageResponseStats.GetPageResponseEntryStats();
        }

        /// <summary>
        /// 当前页面的页面标记明细查询
        /// </summary>
        /// <returns>页面标记明细集</returns>
        public IPageFlagEntryCollection GetPageFlagEntriesByCurrentPage()
        {
            // Narrows the bundle-wide flag entries to the current page.
            return GetValidPageContext().RelFinalPageFlagEntries.GetPageFlagEntriesByPage(GetValidPageContext().PageSID);
        }

        /// <summary>
        /// 当前页面的相关页面标记明细查询
        /// </summary>
        /// <returns>页面标记明细集</returns>
        public IPageFlagEntryCollection GetRelPageFlagEntriesByCurrentPage()
        {
            // Returns all flag entries for the pages of the current timing bundle, as filtered in
            // LoadPageContextData.
            return GetValidPageContext().RelFinalPageFlagEntries;
        }

        /// <summary>
        /// 是否存在当前页面相关的录音控制组件命令
        /// </summary>
        /// <returns>可否存在录音控制组件</returns>
        public bool ExistsAudioCapturesByCurrentPage()
        {
            // This and the audio-play and video-play checks below return false in every case.
            return false;
        }

        /// <summary>
        /// 是否存在当前页面相关的播放控制组件命令
        /// </summary>
        /// <returns>可否存在播放控制组件</returns>
        public bool ExistsAudioPlaysByCurrentPage()
        {
            //暂无
            return false;
        }

        /// <summary>
        /// 是否存在当前页面相关的视频播放控制组件命令
        /// </summary>
        /// <returns>可否存在视频播放控制组件</returns>
        public bool ExistsVideoPlaysByCurrentPage()
        {
            //暂无
            return false;
        }

        /// <summary>
        /// 是否启用打开上一页面能力命令
        /// </summary>
        /// <returns>可否后退</returns>
        public bool IsBackEnabledByCurrentPage()
        {
            // Back is enabled unless the current page is the first valid page of its timing
            // bundle; with no page it is disabled.
            if (!ExistsCurrentPage()) return false;

            PageBase thisPage = GetCurrentPage();
            TimingBundle pageTimingBundle = GetValidPaperContext().PaperTiming.GetTimingBundleByPage(thisPage);
            TRPaperPageReferNavigation pageReferNavigation = new TRPaperPageReferNavigation(GetCurrentPaper().PaperPage.GetPageSet(), GetValidPaperContext().PaperElementDictionary);
            PageIdentifierRefer currentPageRefer = new PageIdentifierRefer(thisPage.GetSID());
            bool isFirst = pageReferNavigation.IsFirstValidPage(currentPageRefer, pageTimingBundle.GetPageRefers());

            return !isFirst;
        }

        /// <summary>
        /// 是否显示打开上一页面能力命令
        /// </summary>
        /// <returns>是否可见</returns>
        public bool IsBackVisibleByCurrentPage()
        {
            // Visible in every case; enabling is decided separately.
            return true;
        }

        /// <summary>
        /// 是否启用打开下一页面能力命令
        /// </summary>
        /// <returns>可否前进</returns>
        public bool IsNextEnabledByCurrentPage()
        {
            // Next is enabled unless the current page is the last valid page of its timing bundle;
            // with no page it is disabled.
            if (!ExistsCurrentPage()) return false;

            PageBase thisPage = GetCurrentPage();
            TRPaperContext paperContext = GetValidPaperContext();

            TimingBundle pageTimingBundle = paperContext.PaperTiming.GetTimingBundleByPage(thisPage);
            TRPaperPageReferNavigation pageReferNavigation = new TRPaperPageReferNavigation(paperContext.Paper.PaperPage.GetPageSet(), paperContext.PaperElementDictionary);
            PageIdentifierRefer currentPageRefer = new PageIdentifierRefer(thisPage.GetSID());
            bool isLast = pageReferNavigation.IsLastValidPage(currentPageRefer, pageTimingBundle.GetPageRefers());

            return !isLast;
        }

        /// <summary>
        /// 是否显示打开下一页面能力命令
        /// </summary>
        /// <returns>是否可见</returns>
        public bool IsNextVisibleByCurrentPage()
        {
            // Visible in every case; enabling is decided separately.
            return true;
        }

        /// <summary>
        /// 是否启用强制结束节能力命令
        /// </summary>
        /// <returns>可否强制结束节</returns>
        public bool IsEndSectionEnabledByCurrentPage()
        {
            //现在值守页面随时可停，暂写死true
            return true;
        }

        /// <summary>
        /// 是否显示强制结束节能力命令
        /// </summary>
        /// <returns>是否可见</returns>
        public bool IsEndSectionVisibleByCurrentPage()
        {
            //现在值守页面随时可停，暂写死true
            return true;
        }

        #endregion

        #region 引擎导航方法

        /// <summary>
        /// 启动引擎事件循环，通知相关线程可用
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// 停止引擎事件循环，通知相关线程不可用
        /// </summary>
        public void Stop()
        {
        }

        /// <summary>
        /// 启动导航页面
        /// </summary>
        public void StartNavigate()
        {
            // Requires StartBizSectionSID to be set on the engine context by its owner before
            // navigation starts.
            System.Diagnostics.Trace.Assert(GetValidEngineContext().ExistsStartBizSectionSID());

            TRPaperContext paperContext = GetValidPaperContext();
            IdentifierList pageSIDs = paperContext.PaperElementDictionary.SelectPageSIDsBySectionSID(GetValidEngineContext().StartBizSectionSID);
            System.Diagnostics.Debug.Assert(!pageSIDs.IsEmpty());

            // The first non-empty page SID of the start section is the candidate starting page.
            string pageSID = pageSIDs.GetFirstByNotEmpty();
            TimingBundle pageBundle = paperContext.PaperTiming.GetTimingBundleByPage(pageSID);
            System.Diagnostics.Debug.Assert(null != pageBundle);
            TRPaperPageReferNavigation pageNavigation = new TRPaperPageReferNavigation(paperContext.Paper.PaperPage.GetPageSet(),
                                                                                   paperContext.PaperElementDictionary);
            PageIdentifierRefer pageBundleIDRefer = new PageIdentifierRefer(pageSID);

            // Example: if the section's pages are P1, P2, P3 in one bundle and P1 is a valid first
            // page, P1 is opened; otherwise the next valid page after P1 in that bundle is opened.
            if (pageNavigation.IsFirstValidPage(pageBundleIDRefer, pageBundle.GetPageRefers()))
            {
                //如果章 「章的第一节」 「章节的第一个页组」的第一页能够定时，则定时该页
                GotoPageCommand(pageSID);
            }
            else
            {
                //否则找该「章节的第一个页组」内下一个可定时页
                PageBase validPage = pageNavigation.GetNextValidPage(pageBundleIDRefer, pageBundle.GetPageRefers());
                System.Diagnostics.Debug.Assert(null != validPage);
                pageSID = validPage.GetSID();
                // Either branch ends in GotoPageCommand, which loads the page context for the
                // chosen page.
                GotoPageCommand(pageSID);
            }
        }

        #endregion

        #region 引擎功能方法

        /// <summary>
        /// 创建标记答案集对象
        /// </summary>
        /// <param name="pageResponseEntries">页面作答明细集合</param>
        /// <returns>标记答案集对象</returns>
        protected IMarkAnswerCollection MakeMarkAnswers(IEnumerable<PageResponseEntry> pageResponseEntries)
        {
            // One StringMarkAnswer is created per entry, pairing the interaction with its answer
            // content, in input order.
            MarkAnswerList result = new MarkAnswerList();
            foreach (PageResponseEntry entry in pageResponseEntries)
            {
                result.Add(
                    new StringMarkAnswer(
                        entry.Interaction,
                        entry.Answer.Content
                    )
                );
            }

            return result;
        }

        /// <summary>
        /// 标记页面作答命令
        /// </summary>
        /// <param name="pageResponse">
        /// 页面作答
        /// ---- 说明：传递的参数对象已经经由状态和历史使用过滤器进行了过滤
        /// </param>
        /// <returns></returns>
        public string MarkPageResponse(PageResponse pageResponse)
        {
            // The input is assumed already filtered, as its parameter documentation states.
            // Entries are grouped by item, each item is marked with the paper's item mark, and a
            // text report is built.
            PaperMark paperMark = GetCurrentPaper().PaperMark;

            CollectionDictionary<string, PageResponseEntry> itemGroupedEntries = pageResponse.GroupResponseEntrieByItem();
            STDMarkingEvaluationItemHandler handler = new STDMarkingEvaluationItemHandler();
            StringBuilder result = new StringBuilder();
            int itemCounter = 0;

            // Items are reported in the dictionary's key order.
            foreach (string itemSID in itemGroupedEntries.Keys)
            {
                TelleRio.Biz.Model.Mark.ItemMark itemMark = paperMark.GetItemMarkByItemSID(itemSID);
                // Items without an item mark are skipped and do not advance the item counter.
                if (null == itemMark) continue;

                IMarkAnswerCollection markAnswers = MakeMarkAnswers(
                    itemGroupedEntries.GetValue(itemSID)
                );

                MarkingItemResultBase itemMarkingResult = handler.MarkItem(itemMark, markAnswers);

                // The header reads, in Chinese, as item number N, counted from 1 over marked items
                // only.
                result.AppendLine(
                    string.Format("第{0}题", ++itemCounter)
                );
                // The sub-item counter restarts at 1 for each item.
                int interactionCounter = 0;
                foreach (MarkingItemStandardResultBase interactionMarkingResult in
                         itemMarkingResult.GetMarkingItemStandardResults())
                {
                    // Each line shows sub-item M and its score, read from the feedback's
                    // MarkCoefficient value. Example: the second interaction of the first item is
                    // shown indented as sub-item 2 with its coefficient in points.
                    result.AppendLine(
                        string.Format(
                            "    第{0}小题 - {1}分",
                            ++interactionCounter,
                            (interactionMarkingResult.GetMarkFeedback() as MarkCoefficientFeedback).MarkCoefficient.Value
                        )
                    );
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// 获得当前页面的相关题查询
        /// </summary>
        /// <returns>题集</returns>
        public List<Item> GetItemsByCurrentPage()
        {
            // Item SIDs for the current page come from the element query, and the items are then
            // resolved from the paper.
            IdentifierList itemSIDs = GetCurrentPaperElementQuery().SelectItemSIDsByPageSID(GetCurrentPage().SID);
            return GetCurrentPaper().FindItemBySIDs(itemSIDs);
        }

        /// <summary>
        /// 获得题集合中指定类型的互动集
        /// </summary>
        /// <typeparam name="T">互动类型</typeparam>
        /// <param name="items">题集合</param>
        /// <returns>指定类型的互动集</returns>
        public List<T> GetInteractionsByItems<T>(IEnumerable<Item> items) where T : Interaction
        {
            // Interactions of type T are concatenated item by item; duplicates are not removed.
            List<T> result = new List<T>();
            foreach (Item item in items)
            {
                result.AddRange(
                    item.GetInteractionsByType<T>()
                );
            }
            return result;
        }

        /// <summary>
        /// 获得当前页面的指定类型的互动集
        /// </summary>
        /// <typeparam name="T">互动类型</typeparam>
        /// <returns>指定类型的互动集</returns>
        public List<T> GetInteractionsByCurrentPage<T>() where T : Interaction
        {
            List<Item> items = GetItemsByCurrentPage();
            return GetInteractionsByItems<T>(items);
        }

        /// <summary>
        /// 获得当前页面的外部应用族集
        /// </summary>
        /// <returns>外部应用族集</returns>
        public ExternalAPPFamilyList GetExternalAPPFamiliesByCurrentPage()
        {
            // Collects, across the file-operation interactions on the current page, the
            // application families registered for their EIF codes. Each family code is kept once,
            // with the first occurrence kept, in encounter order.
            List<FileOperationsInteraction> fileOperationInteractions =
                GetInteractionsByCurrentPage<FileOperationsInteraction>();

            ExternalAPPFamilyList result = new ExternalAPPFamilyList();
            foreach (FileOperationsInteraction fileOperationsInteraction in fileOperationInteractions)
            {
                // Uses GetDistinctEIFCodesByAll here, while the whole-paper version below uses
                // GetDistinctEIFCodesByAPPInfo.
                List<ExternalAPPFamily> apps = ExternalInteractionAPPFamilyRegistry.GetEAFsByEIFCodes(
                     fileOperationsInteraction.GetDistinctEIFCodesByAll()
                );
                foreach (ExternalAPPFamily app in apps)
                {
                    if (!result.ExistsByEAFCode(app.Code))
                    {
                        result.Add(app);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获得试卷内的外部应用族集
        /// </summary>
        /// <returns>外部应用族集</returns>
        public ExternalAPPFamilyList GetExternalAPPFamiliesByAllPages()
        {
            // Scans every item in the paper, not just the current page.
            IItemCollection items = GetCurrentPaper().GetItems();
            List<FileOperationsInteraction> fileOperationInteractions =
                GetInteractionsByItems<FileOperationsInteraction>(items.EnumItems());

            ExternalAPPFamilyList result = new ExternalAPPFamilyList();
            foreach (FileOperationsInteraction fileOperationsInteraction in fileOperationInteractions)
            {
                List<ExternalAPPFamily> apps = ExternalInteractionAPPFamilyRegistry.GetEAFsByEIFCodes(
                     fileOperationsInteraction.GetDistinctEIFCodesByAPPInfo() //先统一基于应用信息获取，以后能力足够可换成基于状态信息获取
                );
                foreach (ExternalAPPFamily app in apps)
                {
                    if (!result.ExistsByEAFCode(app.Code))
                    {
                        result.Add(app);
                    }
                }
            }

            // Unlike the per-page version, the result is sorted by family code.
            result = new ExternalAPPFamilyList(result.OrderBy(i => i.Code));

            return result;
        }

        #endregion

        #region 上下文操纵

        /* >>>>> 针对在非容器视图线程调用的对引擎操纵 <<<<< */
        /// <summary>
        /// 获得可用的引擎上下文
        /// </summary>
        /// <returns>引擎上下文实体对象</returns>
        protected RVTREngineContext GetValidEngineContext()
        {
            // Every GetValid* accessor passes through this Trace.Assert, which is active in
            // release builds; when no context is set, the null field is what gets returned.
            System.Diagnostics.Trace.Assert(ExistsEngineContext());
            return engineContext;
        }

        /// <summary>
        /// 获得可用的考试上下文
        /// </summary>
        /// <returns>考试上下文实体对象</returns>
        protected TRAssessmentContext GetValidAssessmentContext()
        {
            // The assessment, paper and page sub-contexts, as well as the interfaces below, are
            // all obtained from the engine context, so replacing the context replaces all of them
            // together.
            return GetValidEngineContext().GetValidAssessmentContext();
        }

        /// <summary>
        /// 获得可用的试卷上下文
        /// </summary>
        /// <returns>试卷上下文实体对象</returns>
        protected TRPaperContext GetValidPaperContext()
        {
            return GetValidEngineContext().GetValidPaperContext();
        }

        /// <summary>
        /// 获得可用的页面上下文
        /// </summary>
        /// <returns>页面上下文实体对象</returns>
        protected TRPageContext GetValidPageContext()
        {
            return GetValidEngineContext().GetValidPageContext();
        }

        /// <summary>
        /// 获得可用的引擎数据接入接口
        /// </summary>
        /// <returns>引擎数据接入接口</returns>
        protected ITREngineDataAccess GetValidEngineDataAccess()
        {
            return GetValidEngineContext().GetValidEngineDataAccess();
        }

        /// <summary>
        /// 获得可用的引擎消息互动接口
        /// </summary>
        /// <returns>引擎消息互动接口</returns>
        protected ITREngineMessageInteract GetValidEngineMessageInteract()
        {
            return GetValidEngineContext().GetValidEngineMessageInteract();
        }

        /// <summary>
        /// 获得可用的引擎界面视图接口
        /// </summary>
        /// <returns>引擎界面视图接口</returns>
        protected ITREngineView GetValidEngineView()
        {
            return GetValidEngineContext().GetValidEngineView();
        }

        /// <summary>
        /// 获得可用的引擎事件侦听器
        /// </summary>
        /// <returns>引擎事件侦听器实体对象</returns>
        protected ITREngineEventListener GetValidEngineEventListener()
        {
            return GetValidEngineContext().GetValidEngineEventListener();
        }

        /* 外界环境针对引擎数据操作服务 */

        /// <summary>
        /// 清理引擎上下文
        /// </summary>
        public void ClearEngineContext()
        {
            // Only the reference is dropped; the shared engine remains, SubmitPageResponse becomes
            // a no-op, and other commands fail the context assertion.
            this.engineContext = null;
        }

        /// <summary>
        /// 是否存在引擎上下文
        /// </summary>
        /// <returns>判断是否存在结果值</returns>
        public bool ExistsEngineContext()
        {
            // The only context check that does not assert; SubmitPageResponse relies on it to
            // return quietly.
            return !(null == engineContext);
        }

        /// <summary>
        /// 获得引擎上下文
        /// </summary>
        /// <returns>引擎上下文实体对象</returns>
        public RVTREngineContext GetEngineContext()
        {
            // Unlike GetValidEngineContext, this returns null without asserting when no context is
            // set.
            return engineContext;
        }

        /// <summary>
        /// 设置引擎上下文
        /// </summary>
        /// <param name="engineContext">引擎上下文</param>
        public void SetEngineContext(RVTREngineContext engineContext)
        {
            // Must be called before any command, because all state is read through this context;
            // setting a new one discards the previous run's state.
            this.engineContext = engineContext;
        }


        #endregion
    }
}

/*
 * Reads and writes the page responses and timing data of one applied assessment paper, turning DAO
 * entity rows into domain objects through factory classes. Final-response reads first load the
 * stored response rows without entries and pass them through PaperResponseFinal to choose the
 * final response per page. Entries are filled in only after that choice, so they are fetched only
 * for the responses that are returned. A write inserts the response row, then each entry row, then
 * adds the response's duration to the page's running sum and records the response on the page.
 * Timing reads build PaperTiming from timing bundles and PaperTimingResult from those per-page
 * duration sums.
 */
using System.Collections.Generic;
using System.Diagnostics;

using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Adaption;

using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Timing.Bundle;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp
{
    /// <summary>
    /// CBTTRAAPPageResponseServiceImp
    /// TR:TestingRun
    /// AAP:ApplyAssessmentPaper
    /// </summary>
    public class CBTTRAAPPageResponseServiceImp : ITRAAPPageResponseService
    {
        #region CBTTRAAPPageResponseServiceImp

        /// <summary>
        /// CBTTRAAPPageResponseServiceImp
        /// </summary>
        public CBTTRAAPPageResponseServiceImp(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            // Every Get...DAO helper below asks this factory again on each call, so this class
            // holds no DAO instances of its own.
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        /// <summary>
        /// The factory is set only in the constructor and is not checked for null, so with a null
        /// factory the first DAO request throws NullReferenceException.
        /// </summary>
        private ICBTTRDAOFactory cbtTRDAOFactory;

        #region GetDAO


        /// <summary>
        /// GetApplyAssessmentPaperDAO
        /// </summary>
        protected ICBTTRApplyAssessmentPaperDAO GetApplyAssessmentPaperDAO()
        {
            return cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }
        /// <summary>
        /// GetAAPPageResponseDAO
        /// </summary>
        protected ICBTTRAAPPageResponseDAO GetAAPPageResponseDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseDAO();
        }

        /// <summary>
        /// GetAAPPageResponseEntryDAO
        /// </summary>
        protected ICBTTRAAPPageResponseEntryDAO GetAAPPageResponseEntryDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageResponseEntryDAO();
        }
        /// <summary>
        /// GetAAPTimingBundleDAO
        /// </summary>
        protected ICBTTRAAPTimingBundleDAO GetAAPTimingBundleDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPTimingBundleDAO();
        }
        /// <summary>
        /// GetAAPPageDAO
        /// </summary>
        protected ICBTTRAAPPageDAO GetAAPPageDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageDAO();
        }

        #endregion

        #region LoadEntity

        /// <summary>
        /// LoadFinalPageResponsesByPages
        /// </summary>
        protected PageResponseList LoadFinalPageResponsesByPages(string applyAssessmentPaperSID,
            IdentifierList pageSIDs)
        {
            // The DAO query is narrowed to the given page SIDs, and the rows are converted into
            // responses without entries; FillPageResponses attaches the entries later.
            List<CBT_TR_AAP_PAGE_RESPONSE> entities = GetAAPPageResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID, pageSIDs);
            return CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(entities);
        }
        /// <summary>
        /// LoadFinalPageResponsesByPaper
        /// </summary>
        protected PageResponseList LoadFinalPageResponsesByPaper(string applyAssessmentPaperSID)
        {
            // This does the same conversion as the pages overload but over every page of the
            // paper; GetFinalPageResponsesByPaper is its only caller here.
            List<CBT_TR_AAP_PAGE_RESPONSE> entities = GetAAPPageResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID);
            return CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(entities);
        }

        #endregion

        #region FillEntity

        /// <summary>
        /// 为页面响应加载其详情
        /// </summary>
        /// <param name="pageResponses"></param>
        protected void FillPageResponses(PageResponseList pageResponses)
        {
            // One batched call loads the entries of all given responses, grouped by page-response
            // SID, instead of one query per response.
            Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>> entries =
                 GetAAPPageResponseEntryDAO().LoadPageResponseEntriesByPageResponseSIDs(pageResponses.GetSIDs());
            // One source object serves every response: its PageResponse is reassigned before each
            // factory call, so each batch of entries is built while the source points at the
            // response that receives it.
            ObjectPageResponseSource source = new ObjectPageResponseSource(null);
            foreach (PageResponse pageResponse in pageResponses)
            {
                // A response with no stored entries is skipped and keeps whatever entries it
                // already held, so an empty list or a list of entry-less responses changes
                // nothing.
                if (!entries.ContainsKey(pageResponse.SID))
                    continue;

                source.PageResponse = pageResponse;
                pageResponse.AddPageResponseEntries(CBTTRAAPPageResponseFactory.MakePageResponseEntriesFromEntities(entries[pageResponse.SID], source));
            }
        }
        protected void FillPageResponse(PageResponse pageResponse)
        {
            // GetFinalPageResponse hands over whatever PaperResponseFinal picked, which may be
            // null, so null is ignored here instead of being wrapped in a list.
            if (pageResponse == null) return;
            this.FillPageResponses(new PageResponseList(new PageResponse[] { pageResponse }));
        }

        #endregion

        #endregion

        #region ITRAAPPageResponseService 成员

        /// <summary>
        /// 获取页面响应
        /// </summary>
        /// <param name="applyAssessmentPaper">所属的业务试卷</param>
        /// <param name="pageSID">页面SID</param>
        /// <returns>页面响应</returns>
        public PageResponse GetFinalPageResponse(TRApplyAssessmentPaper applyAssessmentPaper, string pageSID)
        {
            // A null paper yields null without any database access. The list overload below only
            // asserts.
            if (applyAssessmentPaper == null) return null;
            return GetFinalPageResponse(applyAssessmentPaper.SID, pageSID);
        }
        /// <summary>
        /// 获取页面响应
        /// </summary>
        /// <param name="applyAssessmentPaperSID">所属拼报试卷SID</param>
        /// <param name="pageSID">页面SID</param>
        /// <returns>页面响应</returns>
        public PageResponse GetFinalPageResponse(string applyAssessmentPaperSID,
            string pageSID)
        {
            // Even for one page the list-based loader is reused, with the SID wrapped in a
            // one-element IdentifierList. PaperResponseFinal then picks that page's final response
            // from the loaded rows.
            PageResponseList pageResponses = LoadFinalPageResponsesByPages(applyAssessmentPaperSID, new IdentifierList(new string[] { pageSID }));

            PaperResponseFinal paperResponse = new PaperResponseFinal(pageResponses);
            PageResponse pageResponse = paperResponse.GetFinalResponseByPage(pageSID);

            // Entries are loaded only for the single response that was chosen, not for every row
            // loaded above.
            FillPageResponse(pageResponse);

            return pageResponse;
        }
        /// <summary>
        /// 根据业务试卷、页面SID集合获取最终的页面响应集合
        /// </summary>
        /// <param name="applyAssessmentPaper">业务试卷</param>
        /// <param name="pageSIDs">页面SID集合</param>
        /// <returns></returns>
        public PageResponseList GetFinalPageResponses(TRApplyAssessmentPaper applyAssessmentPaper,
            IdentifierList pageSIDs)
        {
            // Debug.Assert checks only in debug builds; in a release build a null paper throws
            // NullReferenceException when its SID is read.
            Debug.Assert(applyAssessmentPaper != null);

            return GetFinalPageResponses(applyAssessmentPaper.SID, pageSIDs);
        }
        /// <summary>
        /// 根据业务试卷、页面SID集合获取最终的页面响应集合
        /// </summary>
        /// <param name="applyAssessmentPaperSID">业务试卷SID</param>
        /// <param name="pageSIDs">页面SID集合</param>
        /// <returns></returns>
        public PageResponseList GetFinalPageResponses(string applyAssessmentPaperSID,
            IdentifierList pageSIDs)
        {
            PageResponseList pageResponses = LoadFinalPageResponsesByPages(applyAssessmentPaperSID, pageSIDs);

            PaperResponseFinal finalPaperResponse = new PaperResponseFinal(pageResponses);

            // The final responses for the requested pages are picked before filling, so entry
            // queries cover only the responses that are returned.
            PageResponseList results = finalPaperResponse.GetFinalResponsesByPages(pageSIDs);
            FillPageResponses(results);

            return results;
        }
        /// <summary>
        /// 根据业务试卷获取已作成的最终页面响应集合
        /// </summary>
        /// <param name="applyAssessmentPaperSID"></param>
        /// <returns></returns>
        public PageResponseList GetFinalPageResponsesByPaper(string applyAssessmentPaperSID)
        {
            // This has the same load, choose and fill order as the pages overload, but it spans
            // every page of the paper.
            PageResponseList pageResponses = LoadFinalPageResponsesByPaper(applyAssessmentPaperSID);

            PaperResponseFinal finalPaperResponse = new PaperResponseFinal(pageResponses);

            PageResponseList results = finalPaperResponse.GetFinalResponses();
            FillPageResponses(results);

            return results;
        }
        /// <summary>
        /// This counts entries in the Completed (answered) state across the final responses of the paper, so
        /// it counts entries rather than pages.
        /// </summary>
        public int GetFinalPageResponseAnsweredCount(string applyAssessmentPaperSID)
        {
            // The count takes two steps: first the SIDs of the paper's final responses, then the
            // number of entries under those SIDs whose stored answer state equals the integer form
            // of Completed.
            List<string> pageResponseSIDs = GetAAPPageResponseDAO().LoadFinalPageResponseSIDsByAAP(applyAssessmentPaperSID);
            return GetAAPPageResponseEntryDAO().LoadPageResponseEntryCountByPRSIDsAndAS(pageResponseSIDs, ResponseAnswerState.ConvertToInteger(ResponseAnswerState.StateValue.Completed));
        }
        #endregion

        #region IAAPPageResponseService 成员

        /// <summary>
        /// 添加业务试卷页面的响应
        /// </summary>
        /// <param name="applyAssessmentPaper">业务试卷</param>
        /// <param name="pageResponse">业务试卷页面的响应</param>
        public void AddPageResponse(TRApplyAssessmentPaper applyAssessmentPaper,
            PageResponse pageResponse)
        {
            // Both assertions are debug-only; in release a null paper throws
            // NullReferenceException on its SID, and a null response throws NullReferenceException
            // inside the called overload.
            Debug.Assert(applyAssessmentPaper != null);
            Debug.Assert(pageResponse != null);

            AddPageResponse(applyAssessmentPaper.SID, pageResponse);
        }
        /// <summary>
        /// 添加业务试卷页面的响应
        /// </summary>
        /// <param name="applyAssessmentPaperSID">业务试卷SID</param>
        /// <param name="pageResponse">业务试卷页面的响应</param>
        public void AddPageResponse(string applyAssessmentPaperSID,
            PageResponse pageResponse)
        {
            ICBTTRAAPPageResponseDAO applyAssessmentPagePageResponseDAO = GetAAPPageResponseDAO();
            ICBTTRAAPPageResponseEntryDAO applyAssessmentPagePageResponseEntryDAO = GetAAPPageResponseEntryDAO();
            ICBTTRAAPPageDAO applyAssessmentPagePageDAO = GetAAPPageDAO();

            // Both the response row and its entry rows are built before any insert, so a failure
            // during conversion throws before anything is written.
            CBT_TR_AAP_PAGE_RESPONSE applyAssessmentPaperPageResponse =
                CBTTRAAPPageResponseFactory.MakeEntiryFromPageResponse(pageResponse, applyAssessmentPaperSID);
            List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> applyAssessmentPaperPageResponseEntries =
                CBTTRAAPPageResponseFactory.MakeEntitiesFromPageResponseEntries(pageResponse.EnumPageResponseEntries(), pageResponse);

            // The parent response row is inserted before its entries, and page totals come last.
            // No transaction is used in this method, so if a later call throws, the rows already
            // written stay in place.
            applyAssessmentPagePageResponseDAO.InsertPageResponse(applyAssessmentPaperPageResponse);
            foreach (CBT_TR_AAP_PAGE_RESPONSE_ENTRY entry in applyAssessmentPaperPageResponseEntries)
            {
                applyAssessmentPagePageResponseEntryDAO.InsertPageResponseEntry(entry);
            }
            // The page's stored duration sum grows by this response's duration in standard form: a
            // sum of 30 plus a response of 12 becomes 42. Adding the same response twice counts
            // its time twice.
            applyAssessmentPagePageDAO.IncreaseAAPPageDurationSum(applyAssessmentPaperSID, pageResponse.Page, pageResponse.Duration.ToStandard());
            // the page's final response is the one just added: the reads of final answers look for it
            applyAssessmentPagePageDAO.UpdateAAPPageResponseFinalByAAPAndPage(applyAssessmentPaperSID, pageResponse.Page, pageResponse.SID);
        }

        #endregion

        #region IAAPPageTimingService 成员

        /// <summary>
        /// 获取业务试卷时间定义
        /// </summary>
        public PaperTiming GetPaperTiming(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            // A null paper yields null, as in GetFinalPageResponse.
            if (applyAssessmentPaper == null) return null;
            return GetPaperTiming(applyAssessmentPaper.SID);
        }
        /// <summary>
        /// 获取业务试卷时间定义
        /// </summary>
        public PaperTiming GetPaperTiming(string applyAssessmentPaperSID)
        {
            ICBTTRAAPTimingBundleDAO applyAssessmentPaperTimingBundleDAO = GetAAPTimingBundleDAO();
            // The paper's timing bundles are loaded and converted, then wrapped as the paper's
            // timing definition. Nothing here depends on the responses.
            TimingBundleCollection timingBundles = CBTTRAAPTimingBundleFactory.
                MakeTimingBundlesFromEntities(applyAssessmentPaperTimingBundleDAO.LoadTimingBundlesByApplyAssessmentPaper(applyAssessmentPaperSID));
            return new PaperTiming(timingBundles);
        }
        /// <summary>
        /// 获取业务试卷时间结果
        /// </summary>
        public PaperTimingResult GetPaperTimingResult(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            if (applyAssessmentPaper == null) return null;
            return GetPaperTimingResult(applyAssessmentPaper.SID);
        }
        /// <summary>
        /// 获取业务试卷时间结果
        /// </summary>
        public PaperTimingResult GetPaperTimingResult(string applyAssessmentPaperSID)
        {
            ICBTTRAAPPageDAO applyAssessmentPaperPageDAO = GetAAPPageDAO();
            // The result is built from the per-page duration sums that AddPageResponse increases,
            // not by reading back the individual responses.
            return new PaperTimingResult(applyAssessmentPaperPageDAO.LoadAAPPageDurationSumsByApplyAssessmentPaper(applyAssessmentPaperSID));
        }
        /// <summary>
        /// 获取剩余时间
        /// </summary>
        /// <param name="pageSID"></param>
        /// <returns></returns>
        public TimeValue GetPageRemain(TRApplyAssessmentPaper applyAssessmentPaper,
            string pageSID)
        {
            return TimeValue.Empty;
        }
        /// <summary>
        /// 获取页面集合的持续时间
        /// </summary>
        /// <param name="applyAssessmentPaper"></param>
        /// <param name="pageSIDs"></param>
        /// <returns></returns>
        public TimeValue GetPagesDuration(TRApplyAssessmentPaper applyAssessmentPaper,
            IdentifierList pageSIDs)
        {
            // This assertion is debug-only; in release a null paper throws NullReferenceException
            // when its SID is read.
            Debug.Assert(applyAssessmentPaper != null);

            return GetPagesDuration(applyAssessmentPaper.SID, pageSIDs);
        }
        /// <summary>
        /// 获取页面集合的持续时间
        /// </summary>
        /// <param name="applyAssessmentPaperSID"></param>
        /// <param name="pageSIDs"></param>
        /// <returns></returns>
        public TimeValue GetPagesDuration(string applyAssessmentPaperSID,
            IdentifierList pageSIDs)
        {
            Debug.Assert(pageSIDs != null);

            ICBTTRAAPPageResponseDAO applyAssessmentPageResponseDAO = GetAAPPageResponseDAO();
            // Unlike the final-response reads, this loads all stored responses of the paper,
            // without entries and without a PaperResponseFinal pass. The durations for the
            // requested pages are therefore computed by PaperResponseTiming over the full response
            // list.
            PageResponseList pageResponses = CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(
                    GetAAPPageResponseDAO().LoadPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID));

            PaperTiming paperTiming = GetPaperTiming(applyAssessmentPaperSID);

            PaperResponse list = new PaperResponse(pageResponses);
            PaperResponseTiming paperResponseTiming = new PaperResponseTiming(list);
            return paperResponseTiming.GetDurationByPages(pageSIDs);
        }
        /// <summary>
        /// This uses the same whole-paper load as GetPagesDuration but returns the duration over
        /// all pages. The paper is dereferenced with no check, so null throws
        /// NullReferenceException.
        /// </summary>
        public TimeValue GetPaperDuration(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            ICBTTRAAPPageResponseDAO applyAssessmentPageResponseDAO = GetAAPPageResponseDAO();
            PageResponseList pageResponses = CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(
                    GetAAPPageResponseDAO().LoadPageResponsesByApplyAssessmentPaper(applyAssessmentPaper.SID));

            PaperResponse list = new PaperResponse(pageResponses);
            PaperResponseTiming paperResponseTiming = new PaperResponseTiming(list);
            return paperResponseTiming.GetDuration();
        }

        #endregion

        #region ITRAAPPageResponseService 成员


        public PageResponseStatList GetFinalPageResponseStats(TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs)
        {
            Debug.Assert(applyAssessmentPaper != null);

            // Statistics are built directly from the stored final rows for the given pages, with
            // no PaperResponseFinal pass and no entry loading.
            List<CBT_TR_AAP_PAGE_RESPONSE> entities = GetAAPPageResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaper.SID, pageSIDs);

            // Keys are page-response SIDs. Dictionary.Add throws ArgumentException if two loaded
            // rows share a SID.
            Dictionary<string, PageResponseStat> pageResponsesStatsDic = new Dictionary<string, PageResponseStat>();
            foreach (CBT_TR_AAP_PAGE_RESPONSE pageEntry in entities)
            {
                pageResponsesStatsDic.Add(pageEntry.SID, new PageResponseStat(pageEntry.PAGE));
            }

            // Entry statistics come back per response SID in one call. Each returned key must be
            // one of the requested SIDs, or the indexer throws KeyNotFoundException. A response
            // missing from the result keeps the EntryStats it got from the PageResponseStat
            // constructor.
            Dictionary<string, PageResponseEntryStatList> entryStats = GetAAPPageResponseEntryDAO().LoadPageResponseEntryStatsByPageResponseSIDs(pageResponsesStatsDic.Keys);
            foreach (KeyValuePair<string, PageResponseEntryStatList> statEntry in entryStats)
            {
                pageResponsesStatsDic[statEntry.Key].EntryStats = statEntry.Value;
            }

            // The order follows the dictionary's Values enumeration, which Dictionary does not
            // promise to match the order of the loaded rows.
            return new PageResponseStatList(pageResponsesStatsDic.Values);
        }

        #endregion
    }
}

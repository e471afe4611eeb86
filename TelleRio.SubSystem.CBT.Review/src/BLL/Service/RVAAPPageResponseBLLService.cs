/*
 * Reads and records page responses for an applied assessment paper, and derives timing and answer
 * statistics from them, using DAOs taken from the injected factory. Reads of responses follow one
 * path: load final response entities by paper, optionally limited to pages, convert them with
 * CBTTRAAPPageResponseFactory, wrap them in PaperResponseFinal to pick the final response per
 * page, then fill the chosen responses with their entries in one batched query. Writes go the
 * other way: a response row, then its entry rows, then an increase of the page's stored duration
 * sum. Timing reads draw on timing bundles, on those per-page duration sums, or on all recorded
 * responses.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.Infrastructure.Runtime.Exp;

using TelleRio.Biz.Profile;
using TelleRio.Biz.Model;
using TelleRio.Biz.DataField;

using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Template;
using TelleRio.SubSystem.CBT.Model;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.DAL.DAO;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Adaption;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Response;

using TelleRio.Support.Packaging;
using System.Data.Common;


namespace TelleRio.SubSystem.CBT.Review.BLL.Service
{
    public class RVAAPPageResponseBLLService
    {
        /// <summary>
        /// Source of every DAO used here; each Get...DAO helper asks the factory again rather than
        /// keeping a DAO in a field.
        /// </summary>
        ICBTTRDAOFactory cbtTRDAOFactory;
        public RVAAPPageResponseBLLService(ICBTTRDAOFactory cbtTRDAOFactory)
        {
            this.cbtTRDAOFactory = cbtTRDAOFactory;
        }

        protected ICBTTRApplyAssessmentPaperDAO GetCBTTRApplyAssessmentPaperDAO()
        {
            return this.cbtTRDAOFactory.GetCBTTRApplyAssessmentPaperDAO();
        }

        protected ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO()
        {
            return this.cbtTRDAOFactory.GetCBTTRAAPPageResponseDAO();
        }

        protected ICBTTRAAPPageResponseEntryDAO GetCBTTRAAPPageResponseEntryDAO()
        {
            return this.cbtTRDAOFactory.GetCBTTRAAPPageResponseEntryDAO();
        }

        protected ICBTTRAAPTimingBundleDAO GetCBTTRAAPTimingBundleDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPTimingBundleDAO();
        }

        protected ICBTTRAAPPageDAO GetCBTTRAAPPageDAO()
        {
            return cbtTRDAOFactory.GetCBTTRAAPPageDAO();
        }

        #region Util subroutines
        /// <summary>
        /// Loads only the final response entities for the listed pages of one paper and converts
        /// them to model objects; entries are not loaded here, FillPageResponses adds them.
        /// </summary>
        protected PageResponseList LoadFinalPageResponsesByPages(string applyAssessmentPaperSID, IdentifierList pageSIDs)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE> prEntities = GetCBTTRAAPPageResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID, pageSIDs);
            return CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(prEntities);
        }

        protected PageResponseList LoadFinalPageResponsesByPaper(string applyAssessmentPaperSID)
        {
            List<CBT_TR_AAP_PAGE_RESPONSE> prEntities = GetCBTTRAAPPageResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID);
            return CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(prEntities);
        }

        //加载给定 pageResponse 的 pageResponseEntries
        protected void FillPageResponses(PageResponseList pageResponses)
        {
            // One query fetches entries for all given responses, keyed by response SID, so filling
            // N responses costs one DAO call instead of N.
            Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>> pageResponseEntriesDict = this.GetCBTTRAAPPageResponseEntryDAO().LoadPageResponseEntriesByPageResponseSIDs(pageResponses.GetSIDs());
            foreach (PageResponse pageResponse in pageResponses)
            {
                // A response with no stored entries is skipped and left without entries, rather
                // than failing on the missing key.
                if (!pageResponseEntriesDict.ContainsKey(pageResponse.SID))
                    continue;

                pageResponse.AddPageResponseEntries(CBTTRAAPPageResponseFactory.MakePageResponseEntriesFromEntities(pageResponseEntriesDict[pageResponse.SID]));
            }
        }

        protected void FillPageResponse(PageResponse pageResponse)
        {
            if (pageResponse == null)
                return;

            // Wraps the single response in a list so the batched fill path is reused; the null
            // check above keeps a missing response out of that list.
            this.FillPageResponses(new PageResponseList(new PageResponse[] { pageResponse }));
        }
        #endregion //Util subroutines

        #region PageResponse Manage API

        /// <summary>
        /// 取得页面的最终答卷（包含答案）
        /// </summary>
        public PageResponse GetFinalPageResponse(TRApplyAssessmentPaper applyAssessmentPaper, string pageSID)
        {
            // A null paper yields null here, while the list and duration overloads only assert and
            // would fail on the SID access in a release build.
            if (applyAssessmentPaper == null)
                return null;

            return this.GetFinalPageResponse(applyAssessmentPaper.SID, pageSID);
        }

        /// <summary>
        /// 取得页面的最终答卷（包含答案）
        /// </summary>
        /// <param name="applyAssessmentPaperSID">指定的 ApplyAssessmentPaper</param>
        public PageResponse GetFinalPageResponse(string applyAssessmentPaperSID, string pageSID)
        {
            // Even for one page the list loader is used; PaperResponseFinal then selects the final
            // response for pageSID, and if that lookup returns null, FillPageResponse does nothing
            // and null is returned.
            PageResponseList pageResponses = this.LoadFinalPageResponsesByPages(applyAssessmentPaperSID, new IdentifierList(new string[] { pageSID }));

            PaperResponseFinal paperResponse=new PaperResponseFinal(pageResponses);
            PageResponse pageResponse = paperResponse.GetFinalResponseByPage(pageSID);

            this.FillPageResponse(pageResponse);
            return pageResponse;
        }

        public PageResponseList GetFinalPageResponses(TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs)
        {
            // Debug.Assert checks only in debug builds; in release a null paper throws at the SID
            // access.
            Debug.Assert(applyAssessmentPaper!=null);
            return this.GetFinalPageResponses(applyAssessmentPaper.SID, pageSIDs);
        }

        public PageResponseList GetFinalPageResponses(string applyAssessmentPaperSID, IdentifierList pageSIDs)
        {
            PageResponseList pageResponses = this.LoadFinalPageResponsesByPages(applyAssessmentPaperSID, pageSIDs);

            PaperResponseFinal paperResponse = new PaperResponseFinal(pageResponses);

            // The loaded list is narrowed to the final response per requested page before filling,
            // so entries are fetched only for responses that are returned.
            PageResponseList myPageResponses = paperResponse.GetFinalResponsesByPages(pageSIDs);

            this.FillPageResponses(myPageResponses);
            return myPageResponses;
        }

        //获取整张试卷每页的最终答案
        public PageResponseList GetFinalPageResponsesByPaper(string applyAssessmentPaperSID)
        {
           PageResponseList pageResponses = this.LoadFinalPageResponsesByPaper(applyAssessmentPaperSID);

           PaperResponseFinal paperResponse = new PaperResponseFinal(pageResponses);
           // Same selection as the page overload but over every page of the paper, with no page
           // filter passed to the loader.
           PageResponseList myPageResponses = paperResponse.GetFinalResponses();                
            this.FillPageResponses(myPageResponses);
            return myPageResponses;
        }

        /// <summary>
        /// Counts entries in the Completed answer state across the paper's final responses without
        /// building model objects: one query for the final response SIDs, one count query over
        /// their entries.
        /// </summary>
        public int GetFinalPageResponseAnsweredCount(string applyAssessmentPaperSID)
        {
            List<string> pageResponseSIDs = this.GetCBTTRAAPPageResponseDAO().LoadFinalPageResponseSIDsByAAP(applyAssessmentPaperSID);
            return this.GetCBTTRAAPPageResponseEntryDAO().LoadPageResponseEntryCountByPRSIDsAndAS(pageResponseSIDs, ResponseAnswerState.ConvertToInteger(ResponseAnswerState.StateValue.Completed));
        }

        public void AddPageResponse(TRApplyAssessmentPaper applyAssessmentPaper, PageResponse pageResponse)
        {
            Debug.Assert(applyAssessmentPaper!=null);
            Debug.Assert(pageResponse!=null);
            this.AddPageResponse(applyAssessmentPaper.SID, pageResponse);
        }

        /// <summary>
        /// Writes run in a fixed order: the response row first, then its entries, and the page
        /// duration sum last.
        /// </summary>
        public void AddPageResponse(string applyAssessmentPaperSID, PageResponse pageResponse)
        {
            //为pageResponse添加page，pageResponseEntry添加entry

            ICBTTRAAPPageResponseDAO prDAO = this.GetCBTTRAAPPageResponseDAO();
            ICBTTRAAPPageResponseEntryDAO preDAO = this.GetCBTTRAAPPageResponseEntryDAO();
            // pDAO is used last to add this response's duration, converted by ToStandard, to the
            // page's running sum, so every response recorded for a page adds to the total
            // GetPaperTimingResult later reads.
            ICBTTRAAPPageDAO pDAO = this.GetCBTTRAAPPageDAO();

            // Both the response entity and its entry entities are built from the model, entries
            // tied to this response, before anything is written.
            CBT_TR_AAP_PAGE_RESPONSE prEntity = CBTTRAAPPageResponseFactory.MakeEntiryFromPageResponse(pageResponse, applyAssessmentPaperSID);
            List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> pres = CBTTRAAPPageResponseFactory.MakeEntitiesFromPageResponseEntries(pageResponse.EnumPageResponseEntries() ,pageResponse);

            //插入CBT_TR_AAP_PAGE_RESPONSE
            prDAO.InsertPageResponse(prEntity);

            //插入CBT_TR_AAP_PAGE_RESPONSE_ENTRY表
            foreach (CBT_TR_AAP_PAGE_RESPONSE_ENTRY pre in pres)
            {
                // One insert per entry; an empty entry list leaves only the response row inserted.
                preDAO.InsertPageResponseEntry(pre);
            }


            //更新CBT_TR_AAP_PAGE,累加duration
            pDAO.IncreaseAAPPageDurationSum(
                applyAssessmentPaperSID,
                pageResponse.Page, 
                pageResponse.Duration.ToStandard() );
        }

        #endregion

        #region PaperTiming Manage API

        /*PaperTiming*/
        public PaperTiming GetPaperTiming(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            // A null paper yields null rather than throwing.
            if (applyAssessmentPaper == null)
                return null;

            return GetPaperTiming(applyAssessmentPaper.SID);
        }

        public PaperTiming GetPaperTiming(string applyAssessmentPaperSID)
        {            
            ICBTTRAAPTimingBundleDAO tbDAO=this.GetCBTTRAAPTimingBundleDAO();            
            // Timing is built only from the paper's stored timing bundles; responses are not
            // consulted.
            TimingBundleCollection timingBundles = CBTTRAAPTimingBundleFactory.MakeTimingBundlesFromEntities(tbDAO.LoadTimingBundlesByApplyAssessmentPaper(applyAssessmentPaperSID));            
            return new PaperTiming(timingBundles);
        }


        public PaperTimingResult GetPaperTimingResult(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            if (applyAssessmentPaper == null)
                return null;

            return GetPaperTimingResult(applyAssessmentPaper.SID);
        }

        public PaperTimingResult GetPaperTimingResult(string applyAssessmentPaperSID)
        {
            ICBTTRAAPPageDAO aapPageDAO = GetCBTTRAAPPageDAO();

            // Built from the per-page duration sums that AddPageResponse accumulates, not by
            // re-reading responses.
            return new PaperTimingResult(aapPageDAO.LoadAAPPageDurationSumsByApplyAssessmentPaper(applyAssessmentPaperSID));
        }

        public TimeValue GetPageRemain(TRApplyAssessmentPaper applyAssessmentPaper, String pageSID)
        {
            return TimeValue.Empty;
        }

        public TimeValue GetPageRemain(string aapSID, String pageSID)
        {
            return TimeValue.Empty;
        }

        //计算得到答卷的耗时
        public TimeValue GetPagesDuration(TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs)
        {
            Debug.Assert(applyAssessmentPaper != null);
            return this.GetPagesDuration(applyAssessmentPaper.SID, pageSIDs);
        }

        public TimeValue GetPagesDuration(string applyAssessmentPaperSID, IdentifierList pageSIDs)
        {
            // Only asserted; in a release build a null list is passed on to GetDurationByPages
            // unchecked.
            Debug.Assert(pageSIDs != null);
            //得到答卷
            ICBTTRAAPPageResponseDAO aappageResponseDAO = this.GetCBTTRAAPPageResponseDAO();
            // All recorded responses for the paper, not only final ones, are loaded and wrapped in
            // PaperResponse, and PaperResponseTiming computes the duration for the requested pages
            // from them.
            PageResponseList pageResponses = CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(GetCBTTRAAPPageResponseDAO().LoadPageResponsesByApplyAssessmentPaper(applyAssessmentPaperSID));            
            PaperTiming paperTiming = this.GetPaperTiming(applyAssessmentPaperSID);
            PaperResponse pr=new PaperResponse(pageResponses);
            PaperResponseTiming myPaperResponseTiming=new PaperResponseTiming(pr);
            return myPaperResponseTiming.GetDurationByPages(pageSIDs);
        }
        

        /// <summary>
        /// Whole-paper counterpart of GetPagesDuration; there is no null check, so a null paper
        /// throws at the SID access.
        /// </summary>
        public TimeValue GetPaperDuration(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            ICBTTRAAPPageResponseDAO aappageResponseDAO = this.GetCBTTRAAPPageResponseDAO();
            PageResponseList pageResponses = CBTTRAAPPageResponseFactory.MakePageResponsesFromEntities(GetCBTTRAAPPageResponseDAO().LoadPageResponsesByApplyAssessmentPaper(applyAssessmentPaper.SID));
            PaperResponse pr = new PaperResponse(pageResponses);
            PaperResponseTiming myPaperResponseTiming = new PaperResponseTiming(pr);

            return myPaperResponseTiming.GetDuration();
        }
        #endregion


        //获取答案信息统计
        public PageResponseStatList GetFinalPageResponseStats(TRApplyAssessmentPaper applyAssessmentPaper, IdentifierList pageSIDs)
        {
            Debug.Assert(applyAssessmentPaper != null);

            return this.GetFinalPageResponseStats(applyAssessmentPaper.SID, pageSIDs);
        }

        public PageResponseStatList GetFinalPageResponseStats(string aapSID, IdentifierList pageSIDs)
        {
            Debug.Assert(aapSID != null);
            // Final response entities are read directly without model conversion, since only each
            // response's SID and page are needed for the stats.
            List<CBT_TR_AAP_PAGE_RESPONSE> pageResponseEntities = this.GetCBTTRAAPPageResponseDAO().LoadFinalPageResponsesByApplyAssessmentPaper(aapSID, pageSIDs);
            
            //初始化pageResponseStats
            Dictionary<string, PageResponseStat> pageResponseStats = new Dictionary<string, PageResponseStat>();
            foreach (CBT_TR_AAP_PAGE_RESPONSE pageResponseEntity in pageResponseEntities)
            {
                // Keyed by response SID; Add throws if two loaded entities share a SID.
                pageResponseStats.Add(pageResponseEntity.SID, new PageResponseStat(pageResponseEntity.PAGE));
            }

            //加载pageResponseEntryStats
            Dictionary<string, PageResponseEntryStatList> pageResponseEntryStatsDict=
                this.GetCBTTRAAPPageResponseEntryDAO().LoadPageResponseEntryStatsByPageResponseSIDs(pageResponseStats.Keys);

            //关联pageResponseEntryStats
            foreach (KeyValuePair<string, PageResponseEntryStatList> pair in pageResponseEntryStatsDict)
            {                
                // The indexer throws if the DAO returns stats for a SID not among the loaded
                // responses; responses with no entry stats keep whatever EntryStats a new
                // PageResponseStat starts with.
                pageResponseStats[pair.Key].EntryStats=pair.Value;
            }

            // Order follows the dictionary's value enumeration, which .NET does not promise to
            // match the order the entities were loaded in.
            return new PageResponseStatList(pageResponseStats.Values);
        }



    }
}

/*
 * In-memory store of page responses keyed by page number, holding at most one response per page.
 * AddPageResponse throws on a page that is already stored, ReplacePageResponseByPage overwrites,
 * and SavePageResponse picks between them as an upsert. The static EqualsPageResponseAnswer
 * compares two responses by page, entry count and joined answer content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper {
    public class TRPaperPageResponseCache {

        /// <summary>
        /// Keyed by PageResponse.Page, so a response whose Page is null cannot be stored, because
        /// Dictionary rejects null keys.
        /// </summary>
        private Dictionary<string, PageResponse> page_pr_coll = new Dictionary<string, PageResponse>();

        public TRPaperPageResponseCache() {

        }

        /// <summary>
        /// Uses Add, so two responses for the same page in the input throw.
        /// </summary>
        public TRPaperPageResponseCache(IEnumerable<PageResponse> pageResponses) {
            foreach (PageResponse pageResponse in pageResponses) {
                AddPageResponse(pageResponse);
            }
        }

        /// <summary>
        /// The assert only requires one side to be non-null; two nulls also return false. Answer
        /// contents are joined without separators in entry order, so entries "ab","c" and "a","bc"
        /// compare equal.
        /// </summary>
        public static bool EqualsPageResponseAnswer(PageResponse pageResponse1, PageResponse pageResponse2) {
            System.Diagnostics.Debug.Assert(pageResponse1 != null || pageResponse2 != null);
            if (pageResponse1 == null || pageResponse2 == null) {
                return false;
            }
            if (!string.Equals(pageResponse1.Page, pageResponse2.Page)) {
                return false;
            }
            if (pageResponse1.Entries.Count != pageResponse2.Entries.Count) {
                return false;
            }
            string answerText1 = string.Empty;
            foreach (PageResponseEntry pageResponseEntry in pageResponse1.EnumPageResponseEntries()) {
                answerText1 += pageResponseEntry.Answer.Content;
            }
            string answerText2 = string.Empty;
            foreach (PageResponseEntry pageResponseEntry in pageResponse2.EnumPageResponseEntries()) {
                answerText2 += pageResponseEntry.Answer.Content;
            }
            return String.Equals(answerText1, answerText2);
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear() {
            page_pr_coll.Clear();
        }

        /// <summary>
        /// 存在页面号指定的页面作答
        /// </summary>
        public bool ExistsPageResponseByPage(PageResponse pageResponse) {
            // Takes a whole response and checks its Page, not a page string.
            return page_pr_coll.ContainsKey(pageResponse.Page);
        }

        /// <summary>
        /// 按页面号获取页面作答
        /// </summary>
        /// <param name="page">页面号</param>
        public PageResponse GetPageResponseByPage(string page) {
            // Throws KeyNotFoundException for an absent page; check with ExistsPageResponseByPage
            // first.
            return page_pr_coll[page];
        }

        public void AddPageResponse(PageResponse pageResponse) {
            page_pr_coll.Add(pageResponse.Page, pageResponse);
        }

        public bool RemovePageResponseByPage(string page) {
            return page_pr_coll.Remove(page);
        }

        public void ReplacePageResponseByPage(PageResponse pageResponse) {
            page_pr_coll[pageResponse.Page] = pageResponse;
        }

        /// <summary>
        /// Upsert: stores the response for its page whether or not one is already there.
        /// </summary>
        public void SavePageResponse(PageResponse pageResponse) {
            if (ExistsPageResponseByPage(pageResponse)) {
                ReplacePageResponseByPage(pageResponse);
            } else {
                AddPageResponse(pageResponse);
            }
        }

        /// <summary>
        /// Returns the dictionary's live Values view. Changing the cache while enumerating it
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerable<PageResponse> EnumPageResponses() {
            return page_pr_coll.Values;
        }

    }

}

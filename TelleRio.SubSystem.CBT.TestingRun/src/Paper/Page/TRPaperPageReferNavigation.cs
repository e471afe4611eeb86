/*
 * Moves between the pages listed in a page refer collection, skipping pages that are not valid. A
 * valid page has at least one item or lead block, and the paper element query must find at least
 * one item element path for its SID. The next and back searches start one step from the given
 * refer's index, walk forward or backward resolving each refer against the page set, and return
 * null when they run past either end. IsFirstValidPage and IsLastValidPage report whether no valid
 * page lies before or after the given refer.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Page.Refer;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Page
{
    public class TRPaperPageReferNavigation
    {
        private IPageSet __PageSet = null;

        private ICBTPaperElementQuery __PaperElementQuery = null;

        /// <summary>
        /// Only pageSet is checked for null; IsValidPage calls paperElementQuery whenever a page
        /// has any block.
        /// </summary>
        public TRPaperPageReferNavigation(IPageSet pageSet, ICBTPaperElementQuery paperElementQuery)
        {
            if (pageSet == null)
            {
                throw new ArgumentNullException("pageSet");
            }

            PageSet = pageSet;
            PaperElementQuery = paperElementQuery;
        }

        public IPageSet PageSet
        {
            get { return __PageSet; }
            protected set { __PageSet = value; }
        }

        public ICBTPaperElementQuery PaperElementQuery
        {
            get { return __PaperElementQuery; }
            protected set { __PaperElementQuery = value; }
        }

        protected PageBase FindPageByRefer(IPageRefer pageRefer)
        {
            return pageRefer.GetReferPage(PageSet);
        }

        protected bool IsValidPage(PageBase page)
        {
            // Checks the block counts first, so a page with neither kind of block is rejected
            // without a query.
            if (page.GetItemBlockCount() == 0 && page.GetLeadBlockCount() == 0)
            {
                return false;
            }

            var itemElementPaths = PaperElementQuery.SelectItemElementPathsByPageSID(page.GetSID());
            if (itemElementPaths.IsEmpty())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the first valid page at or after startPageIndex. A start at or past the refer
        /// count returns null at once.
        /// </summary>
        protected PageBase FindNextValidPage(int startPageIndex, IPageReferCollection pageRefers)
        {
            while (startPageIndex < pageRefers.GetPageReferCount())
            {
                IPageRefer curPageRefer = pageRefers.GetPageReferByIndex(startPageIndex);
                System.Diagnostics.Debug.Assert(curPageRefer != null);

                PageBase curPage = curPageRefer.GetReferPage(PageSet);
                System.Diagnostics.Debug.Assert(curPage != null);

                if (IsValidPage(curPage))
                {
                    return curPage;
                }

                startPageIndex++;
            }
            return null;
        }

        /// <summary>
        /// Walks down from startPageIndex to 0. A start of -1 returns null without reading any
        /// refer.
        /// </summary>
        protected PageBase FindBackValidPage(int startPageIndex, IPageReferCollection pageRefers)
        {
            while (startPageIndex >= 0)
            {
                IPageRefer curPageRefer = pageRefers.GetPageReferByIndex(startPageIndex);
                System.Diagnostics.Debug.Assert(curPageRefer != null);

                PageBase curPage = curPageRefer.GetReferPage(PageSet);
                System.Diagnostics.Debug.Assert(curPage != null);

                if (IsValidPage(curPage))
                {
                    return curPage;
                }

                startPageIndex--;
            }
            return null;
        }

        public PageBase GetBackValidPage(PageReferBase pageRefer, IPageReferCollection pageRefers)
        {
            if (pageRefer == null)
            {
                throw new ArgumentNullException("pageRefer");
            }
            if (pageRefers == null)
            {
                throw new ArgumentNullException("pageRefers");
            }

            int curPageIndex = pageRefers.GetIndexByPageRefer(pageRefer);
            // For a refer at index 0 the search starts at -1, so the result is null.
            curPageIndex--;

            return FindBackValidPage(curPageIndex, pageRefers);
        }

        public PageBase GetNextValidPage(PageReferBase pageRefer, IPageReferCollection pageRefers)
        {
            if (pageRefer == null)
            {
                throw new ArgumentNullException("pageRefer");
            }
            if (pageRefers == null)
            {
                throw new ArgumentNullException("pageRefers");
            }

            int curPageIndex = pageRefers.GetIndexByPageRefer(pageRefer);
            // For a refer at index 4 of 5, the search starts at 5, which equals the count, and
            // returns null.
            curPageIndex++;

            return FindNextValidPage(curPageIndex, pageRefers);
        }

        public bool IsFirstValidPage(PageReferBase pageRefer, IPageReferCollection pageRefers)
        {
            if (pageRefer == null)
            {
                throw new ArgumentNullException("pageRefer");
            }
            if (pageRefers == null)
            {
                throw new ArgumentNullException("pageRefers");
            }

            // The first refer has nothing before it, so the answer is whether its own page is
            // valid.
            if (pageRefers.IsFirstPageRefer(pageRefer))
            {
                return IsValidPage(pageRefer.GetReferPage(PageSet));
            }

            int curPageIndex = pageRefers.GetIndexByPageRefer(pageRefer);
            curPageIndex--;

            // For any refer that is not first, true means no earlier page is valid, whatever this
            // page's own validity.
            return FindBackValidPage(curPageIndex, pageRefers) == null;
        }

        public bool IsLastValidPage(PageReferBase pageRefer, IPageReferCollection pageRefers)
        {
            if (pageRefer == null)
            {
                throw new ArgumentNullException("pageRefer");
            }
            if (pageRefers == null)
            {
                throw new ArgumentNullException("pageRefers");
            }

            // Mirrors the check in IsFirstValidPage at the end of the list.
            if (pageRefers.IsLastPageRefer(pageRefer))
            {
                return IsValidPage(pageRefer.GetReferPage(PageSet));
            }

            int curPageIndex = pageRefers.GetIndexByPageRefer(pageRefer);
            curPageIndex++;

            return FindNextValidPage(curPageIndex, pageRefers) == null;
        }
    }
}

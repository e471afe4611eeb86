/*
 * Finds the nearest earlier or later page that has content, within an IPageSet supplied at
 * construction. A page counts as valid when it has at least one item block or lead block. Each
 * public method rejects a null page and returns early at the set's first or last page. Otherwise
 * it converts the page's SID to an index and shifts it by one, so the protected scans skip the
 * starting page. The scans return the first valid page or null, and the IsFirst/IsLast checks
 * report true when that search finds nothing.
 */
using TelleRio.Biz.Model.Paper.Page.Set;
using System;
using System.Diagnostics;

namespace TelleRio.Biz.Model.Paper.Page
{
    /// <summary>
    /// 页面导航策略类。
    /// 
    /// 作用：一套导航策略，可根据页面集合、当前页面SID，获得其前一个页面或后一个页面。
    /// 基本用法：外部容器传递进页面集合。
    /// 
    /// 备注：导航类基于[页面集]上（最上层版本依赖于HtmlPage；2014-5-10，最上层依赖于页面集合）；
    /// 
    /// 备注：这个类里[尽量不要传递PageSID黑盒页面标记（外部容器就不要传递页面SID），直接传递页面对象，会在算法内部转成黑盒SID]。
    /// </summary>
    public class PageNavigation
    {
        /// <summary>
        /// Set once by the constructor and never null afterwards; the protected setter lets
        /// subclasses swap the set.
        /// </summary>
        private IPageSet yg_pageSet = null;

        /// <summary>
        /// 页面集合
        /// </summary>
        public IPageSet PageSet
        {
            get
            {
                return this.yg_pageSet;
            }
            protected set
            {
                this.yg_pageSet = value;
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="pageSet"></param>
        public PageNavigation(IPageSet pageSet)
        {
            if (pageSet == null)
            {
                throw new System.ArgumentNullException("pageSet");
            }

            this.PageSet = pageSet;
        }

        #region 有效页面

        /// <summary>
        /// 判断一个页面是否为“有效页面”
        /// 
        /// 备注：有效页面定义：一个页面所含的内容模块数不为０；
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        protected bool IsValidPage(PageBase page)
        {
            // 一个页面所含的内容模块数不为０：试题模块数或导语模块数不为０

            return (
                page.GetItemBlockCount() != 0 ||
                page.GetLeadBlockCount() != 0
                );
        }

        /// <summary>
        /// 查找后一个有效页面
        /// 
        /// 备注：包含起始位置页面
        /// </summary>
        /// <param name="startPageIndex"></param>
        /// <returns></returns>
        protected PageBase FindNextValidPage(int startPageIndex)
        {
            // Inclusive forward scan: with 5 pages and start 2, indices 2, 3, 4 are tested, and
            // null is returned if none is valid or start is already at or past the count.
            while (startPageIndex < this.PageSet.GetPageCount())
            {
                var page = this.PageSet.GetPageByIndex(startPageIndex);
                // The assert only runs in debug builds; in release a null page would fail inside
                // IsValidPage.
                Debug.Assert(page != null);

                if (this.IsValidPage(page))
                {
                    return page;
                }

                startPageIndex++;
            }

            return null;
        }

        /// <summary>
        /// 查找前一个有效页面
        /// 
        /// 备注：包含起始位置页面
        /// </summary>
        /// <param name="startPageIndex"></param>
        /// <returns></returns>
        protected PageBase FindBackValidPage(int startPageIndex)
        {
            // Inclusive backward scan with no upper-bound check, so callers start it at an index
            // already inside the set; a start of -1 returns null at once.
            while (startPageIndex >= 0)
            {
                var page = this.PageSet.GetPageByIndex(startPageIndex);
                Debug.Assert(page != null);

                if (this.IsValidPage(page))
                {
                    return page;
                }

                startPageIndex--;
            }

            return null;
        }

        /// <summary>
        /// 获得前一个有效页面
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public PageBase GetBackValidPage(PageBase page)
        {
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            // The first page has no predecessor, so the SID lookup is skipped.
            if (this.PageSet.IsFirstPage(page))
            {
                return null;
            }

            int pageIndex = this.PageSet.GetIndexByPageSID(page.GetSID());
            // Example: a page at index 3 starts the scan at 2, testing 2, 1, 0.
            pageIndex--;

            return this.FindBackValidPage(pageIndex);
        }

        /// <summary>
        /// 获得后一个有效页面
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public PageBase GetNextValidPage(PageBase page)
        {
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            if (this.PageSet.IsLastPage(page))
            {
                return null;
            }

            int pageIndex = this.PageSet.GetIndexByPageSID(page.GetSID());
            // Example: a page at index 1 in a 4-page set starts the scan at 2, testing 2 and 3.
            pageIndex++;

            return this.FindNextValidPage(pageIndex);
        }

        /// <summary>
        /// 当前页面是否为第一个有效页面
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public bool IsFirstValidPage(PageBase page)
        {
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            // The first page returns true without its own validity being checked.
            if (this.PageSet.IsFirstPage(page))
            {
                return true;
            }


            int pageIndex = this.PageSet.GetIndexByPageSID(page.GetSID());
            pageIndex--;

            var p = this.FindBackValidPage(pageIndex);


            // True means no valid page lies before this one, whether or not this page is valid
            // itself.
            return (p == null);
        }

        /// <summary>
        /// 当前页面是否为最后一个有效页面
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public bool IsLastValidPage(PageBase page)
        {
            if (page == null)
            {
                throw new System.ArgumentNullException("page");
            }

            if (this.PageSet.IsLastPage(page))
            {
                // The last page returns true without its own validity being checked.
                return true;
            }

            int pageIndex = this.PageSet.GetIndexByPageSID(page.GetSID());
            pageIndex++;

            var p = this.FindNextValidPage(pageIndex);


            // True means no valid page follows, even if this page itself has no blocks.
            return (p == null);
        }

        #endregion 有效页面
    }
}

/*
 * Keeps one flat PageFlagEntryList of flag records for a paper and offers ways to update and query
 * it. ChangeFlagState finds an entry by item path only and either overwrites its state or appends
 * a new entry for the given page. The three query methods pull entries out by page SID, either for
 * one page or for several pages in a caller-chosen order. The public PageFlagEntries setter can
 * replace the list, so the methods always work on the current list object.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Flag
{
    /// <summary>
    /// 试卷标题，记录试卷SID和科目
    /// </summary>
    public class PaperFlag
    {
        #region fields

        /// <summary>
        /// 标题记录项
        /// </summary>
        private PageFlagEntryList pageFlagEntries;
        #endregion

        #region properties

        /// <summary>
        /// 标题记录项
        /// </summary>
        public PageFlagEntryList PageFlagEntries { get { return pageFlagEntries; } set { pageFlagEntries = value; } }
        #endregion

        #region Constructs
        /// <summary>
        /// 无参构造函数， 创建空的PaperFlag。
        /// </summary>
        public PaperFlag()
        {
            // Creates the list here so every constructor path starts with a non-null list.
            PageFlagEntries = new PageFlagEntryList();
        }

        /// <summary>
        /// 使用一个试卷标记列表构造PapserFalg
        /// </summary>
        /// <param name="pageFlagEntries">必要参数为PageFlag的列表</param>
        public PaperFlag(IEnumerable<PageFlagEntry> pageFlagEntries)
            : this()
        {
            // The chained this() call has already created the empty list that this AddRange fills.
            PageFlagEntries.AddRange(pageFlagEntries);
        }
        #endregion

        /// <summary>
        /// 根据传入的参数改变记录的状态，如果不存在相应的记录则新建一个记录
        /// </summary>
        /// <param name="page">试卷SID</param>
        /// <param name="itemElementPath">题目序号路径</param>
        /// <param name="state">参数为标记状态</param>
        /// <returns>更改状态后的新的记录项</returns>
        public PageFlagEntry ChangeFlagState(String page, ItemElementPath itemElementPath, FlagState.FlagStateValue state)
        {
            // The lookup uses only the path and ignores page, so an entry with the same path under
            // another page would be updated instead of a new one being added.
            PageFlagEntry pageFlagEntry = this.PageFlagEntries.GetPageFlagEntryByPath(itemElementPath);
            // A match is changed in place. The returned object is the same one held in
            // PageFlagEntries.
            if (pageFlagEntry != null)
            {
                // Only State changes. The page and path of the existing entry stay as they were.
                pageFlagEntry.State = state;
            }
            else
            {   //不包含的情况要新建一个
                // A new entry is added to PageFlagEntries and returned.
                pageFlagEntry = new PageFlagEntry(page, itemElementPath, state, null);
                // The new entry goes at the end of the list, after all the existing ones.
                this.PageFlagEntries.AddRange(new PageFlagEntry[] { pageFlagEntry });
            }

            // Either way, the caller gets the entry that now carries the requested state.
            return pageFlagEntry;
        }
        /// <summary>
        /// 获得按照试卷SID的顺序指定的记录项
        /// </summary>
        /// <param name="pageSIDs">指定试卷的SID顺序</param>
        /// <returns>此试卷的所有记录项，如果没有相应的项则返回一个空表</returns>
        public IPageFlagEntryCollection GetPageFlagEntriesOrderByPages(IdentifierList pageSIDs)
        {
            // A new list is built, so reordering or adding to the result does not touch
            // PageFlagEntries.
            PageFlagEntryList pageFlagEntryList = new PageFlagEntryList();
            // Entries are grouped in the order of pageSIDs. For example, with SIDs "B","A", all of
            // B's entries come before A's.
            foreach (string page in pageSIDs)
            {
                // A SID listed twice adds its entries twice. A SID with no entries adds nothing.
                pageFlagEntryList.AddRange(this.PageFlagEntries.GetPageFlagEntriesByPage(page));
            }

            // If no SID matches, the result is an empty list, not null.
            return pageFlagEntryList;
        }

        /// <summary>
        /// 返回指定试卷下属的所有记录项
        /// </summary>
        /// <param name="pageSID">试卷SID</param>
        /// <returns>此试卷的所有记录项，如果没有相应的项则返回一个空表</returns>
        public IPageFlagEntryCollection GetPageFlagEntriesByPageSID(String pageSID)
        {
            // Queries the current PageFlagEntries directly. No copy is made here.
            return PageFlagEntries.GetPageFlagEntriesByPage(pageSID);
        }

        /// <summary>
        /// 根据试卷对象返回指定试卷下属的所有记录项
        /// </summary>
        /// <param name="page">试卷对象</param>
        /// <returns>此试卷的所有记录项，如果没有相应的项则返回一个空表</returns>
        public IPageFlagEntryCollection GetPageFlagEntriesByPage(PageBase page)
        {
            // Turns the page object into its SID and then reuses the SID-based lookup.
            return GetPageFlagEntriesByPageSID(PageBase.ReturnSID(page));
        }
    }
}

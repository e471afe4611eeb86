/*
 * Manages a page's flag entries. The interface filters entries by pages and finds one by element
 * path, and the list implements it by returning new lists for each filter. A static helper assigns
 * one page SID to a batch of entries.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Flag
{
    public interface IPageFlagEntryCollection : IEnumerable<PageFlagEntry>
    {
        PageFlagEntryList GetPageFlagEntriesByPages(IdentifierList pageSIDs);

        PageFlagEntry GetPageFlagEntryByPath(ItemElementPath itemElementPath);
    }

    /// <summary>
    /// 试卷标记项列表
    /// </summary>
    public class PageFlagEntryList : List<PageFlagEntry>, IPageFlagEntryCollection
    {
        public PageFlagEntryList() { }

        public PageFlagEntryList(IEnumerable<PageFlagEntry> collection) : base(collection) { }

        /// <summary>
        /// 按元素路径（题、子题、交互项）查找第一项；没有时返回 null。
        /// </summary>
        public PageFlagEntry GetPageFlagEntryByPath(ItemElementPath itemElementPath)
        {
            // The match calls the path's own Equals, so a null itemElementPath throws
            // NullReferenceException; the first matching entry in list order is returned.
            return this.Find(entry => itemElementPath.Equals(entry.ItemElementPath));
        }

        /// <summary>
        /// 把各标记项的页面设为指定页面，返回这些标记项的列表。
        /// </summary>
        public static PageFlagEntryList FormatPageFlagEntriesWithPage(string pageSID, IEnumerable<PageFlagEntry> pageFlagEntries)
        {
            // Copies the entries into a new list, then sets Page to pageSID on each element of
            // that list.
            PageFlagEntryList result = new PageFlagEntryList(pageFlagEntries);
            result.ForEach(entry => entry.Page = pageSID);
            return result;
        }

        public PageFlagEntryList GetPageFlagEntriesByPage(string pageSID)
        {
            // Pages are matched with Identifier.EqualSID, and the result keeps the original order;
            // with no match it is an empty list.
            return new PageFlagEntryList(this.FindAll(entry => Identifier.EqualSID(entry.Page, pageSID)));
        }

        /// <summary>
        /// 指定各页面的标记项；未指定页面（null）时为空表。
        /// </summary>
        public PageFlagEntryList GetPageFlagEntriesByPages(IdentifierList pageSIDs)
        {
            // Membership is tested with ContainsSID; the null check sits inside the predicate, so
            // it runs once for each entry.
            return new PageFlagEntryList(this.FindAll(entry => pageSIDs != null && pageSIDs.ContainsSID(entry.Page)));
        }
    }
}

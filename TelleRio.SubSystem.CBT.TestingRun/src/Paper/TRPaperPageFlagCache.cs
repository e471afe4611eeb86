/*
 * Keeps page flag entries in memory, one per item element path when they are added through
 * SavePageFlagEntry. Saving replaces an entry with an equal path by removing it and appending the
 * new one, so the replacement moves to the end of the list. EnumPageFlagEntries and
 * GetPageFlagEntries both return the live internal list, so later saves and Clear are visible to
 * anyone holding it.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Item.Element;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    /// <summary>
    /// 考试试卷页面标志缓存
    /// </summary>
    public class TRPaperPageFlagCache
    {
        private PageFlagEntryList pfe_coll = new PageFlagEntryList();

        public TRPaperPageFlagCache()
        {
            
        }

        /// <summary>
        /// Adds entries directly without the replace step, so duplicate paths in the input stay
        /// duplicated here, unlike SavePageFlagEntries.
        /// </summary>
        public TRPaperPageFlagCache(IEnumerable<PageFlagEntry> pageFlagEntries)
        {
            foreach (PageFlagEntry pageFlagEntry in pageFlagEntries)
            {
                pfe_coll.Add(pageFlagEntry);
            }
        }

        /// <summary>
        /// 清空缓存
        /// </summary>
        public void Clear()
        {
            pfe_coll.Clear();
        }

        /// <summary>
        /// 返回指定题目元素路径的页面标志记录
        /// </summary>
        /// <param name="itemElementPath"></param>
        /// <returns></returns>
        public PageFlagEntry GetPageFlagEntryByItemElementPath(ItemElementPath itemElementPath)
        {
            return pfe_coll.Find(
                delegate(PageFlagEntry pfe)
                {
                    // Paths are compared with ItemElementPath.Equals and the first match in list
                    // order is returned, or null if none.
                    return pfe.ItemElementPath.Equals(itemElementPath);
                });
        }

        /// <summary>
        /// 保存页面标志记录
        /// </summary>
        /// <param name="pageFlagEntry"></param>
        public void SavePageFlagEntry(PageFlagEntry pageFlagEntry)
        {
            PageFlagEntry pfEntry = this.GetPageFlagEntryByItemElementPath(pageFlagEntry.ItemElementPath);

            if (pfEntry != null)
            {
                pfe_coll.Remove(pfEntry);
            }

            pfe_coll.Add(pageFlagEntry);
        }

        /// <summary>
        /// 保存多个页面标志记录
        /// </summary>
        /// <param name="pageFlagEntries"></param>
        public void SavePageFlagEntries(IEnumerable<PageFlagEntry> pageFlagEntries)
        {
            foreach (PageFlagEntry entry in pageFlagEntries)
            {
                // Entries are saved one at a time, so when the input repeats a path the later
                // entry is the one kept.
                this.SavePageFlagEntry(entry);
            }
        }

        /// <summary>
        /// 枚举所有页面标志记录
        /// </summary>
        /// <returns></returns>
        public IEnumerable<PageFlagEntry> EnumPageFlagEntries()
        {
            return pfe_coll;
        }

        /// <summary>
        /// 获取页面标志记录集合
        /// </summary>
        /// <returns></returns>
        public IPageFlagEntryCollection GetPageFlagEntries()
        {
            return pfe_coll;
        }

    }
}

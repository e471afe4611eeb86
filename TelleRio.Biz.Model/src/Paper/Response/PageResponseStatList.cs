/*
 * Holds per-page response statistics either as a list or as a dictionary keyed by page. Both forms
 * flatten into one PageResponseEntryStatList by appending each page's entry stats in enumeration
 * order.
 */
namespace TelleRio.Biz.Model.Paper.Response
{
    using System.Collections;
    using System.Collections.Generic;

    // 保存答卷结构。
    public class PageResponseStat
    {
        public string Page;
        /// <summary>
        /// Initialized at construction, so a new stat always starts with an empty entry list.
        /// </summary>
        public PageResponseEntryStatList EntryStats = new PageResponseEntryStatList();

        public PageResponseStat()
        {
        }
        public PageResponseStat(string page)
        {
            this.Page = page;
        }
    }

    // 对PageResponseStat的集合的简单容器，提供PageResponseStat的一些基本操作函数。
    public class PageResponseStatList : List<PageResponseStat>, IPageResponseStatCollection
    {
        public PageResponseStatList()
        {
        }
        public PageResponseStatList(IEnumerable<PageResponseStat> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Builds the dictionary through Dictionary.Add, so two stats with the same page throw
        /// ArgumentException and a null page throws ArgumentNullException.
        /// </summary>
        public PageResponseStatDictionary ToDictionaryGroupByPage()
        {
            return new PageResponseStatDictionary(this);
        }

        #region Implement of IResponseEntryStatCollection 接口实现

        public IPageResponseEntryStatCollection GetPageResponseEntryStats()
        {
            PageResponseEntryStatList list = new PageResponseEntryStatList();
            foreach (PageResponseStat stat in this)
            {
                list.AddPageResponseEntryStats(stat.EntryStats);
            }
            return list;
        }

        #endregion
    }

    // 对PageResponseStat的集合的简单容器，提供PageResponseStat的一些基本操作函数。
    public class PageResponseStatDictionary : Dictionary<string, PageResponseStat>, IPageResponseStatCollection
    {
        public PageResponseStatDictionary()
        {
        }
        public PageResponseStatDictionary(IEnumerable<PageResponseStat> collection)
        {
            this.AddPageResponseStats(collection);
        }

        public void AddPageResponseStat(PageResponseStat pageResponseStat)
        {
            // Keyed by Page; a duplicate page throws ArgumentException, so the first stat for a
            // page is never silently replaced.
            this.Add(pageResponseStat.Page, pageResponseStat);
        }
        public void AddPageResponseStats(IEnumerable<PageResponseStat> pageResponseStats)
        {
            foreach (PageResponseStat item in pageResponseStats)
            {
                this.AddPageResponseStat(item);
            }
        }
        public PageResponseStat GetPageResponseStatByPage(string page)
        {
            // A page that is not present throws KeyNotFoundException.
            return this[page];
        }

        #region Implement of IResponseEntryStatCollection 接口实现

        public IPageResponseEntryStatCollection GetPageResponseEntryStats()
        {
            PageResponseEntryStatList list = new PageResponseEntryStatList();
            // foreach binds to the GetEnumerator declared below, so the loop yields
            // PageResponseStat values rather than key/value pairs.
            foreach (PageResponseStat path in this)
            {
                list.AddPageResponseEntryStats(path.EntryStats);
            }
            return list;
        }

        #endregion

        #region Implement of IEnumerator 接口实现

        /// <summary>
        /// Hides Dictionary's enumerator so that foreach on this type yields values; enumeration
        /// through IEnumerable&lt;KeyValuePair&lt;string, PageResponseStat&gt;&gt; still uses the
        /// base enumerator.
        /// </summary>
        public new IEnumerator<PageResponseStat> GetEnumerator()
        {
            return this.Values.GetEnumerator();
        }

        #endregion
    }

}

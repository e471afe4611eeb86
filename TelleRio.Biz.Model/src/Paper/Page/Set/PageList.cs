/*
 * Ordered list of pages that also answers identifier-based queries: lookup, index search,
 * neighbour navigation and first or last tests. Every query goes through GetPagesRef, which
 * returns the list itself, so results always reflect its current contents and order. Pages are
 * matched by string equality on GetSID. Each overload taking a page object turns a null page into
 * a null identifier and forwards to the string version. When identifiers repeat, searches resolve
 * to the first matching page.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Page.Block;

namespace TelleRio.Biz.Model.Paper.Page.Set
{
    /// <summary>
    /// 试卷页面列表类
    /// </summary>
    public class PageList : List<PageBase>, IPageSet  
    {
        #region construct functions...

        /// <summary>
        /// 初始化PageList实例
        /// </summary>
        public PageList()
            : base()
        { }

        /// <summary>
        /// 使用多个页面初始化PageList实例
        /// </summary>
        /// <param name="collection">页面集合</param>
        public PageList(IEnumerable<PageBase> collection)
            : base(collection)
        { }

        #endregion construct functions...

        #region public methods...

        /// <summary>
        /// 获取内部存放页面的集合引用
        /// </summary>
        /// <returns>返回内部存放页面的集合引用</returns>
        protected List<PageBase> GetPagesRef()
        {
            // Returns this instance, not a copy, so changes made through the result change the
            // list.
            return this;
        }

        /// <summary>
        /// 获取页面数量.
        /// </summary>
        /// <returns>返回页面数量.</returns>
        public int GetPageCount()
        {
            return GetPagesRef().Count;
        }

        /// <summary>
        /// 获取页面标识列表.
        /// </summary>
        /// <returns>返回页面标识列表.</returns>
        public IdentifierList GetPageSIDs()
        {
            IdentifierList pageSIDs = new IdentifierList();

            foreach (PageBase page in GetPagesRef())
            {
                // Identifiers are added in page order, and duplicates are kept.
                pageSIDs.Add(page.GetSID());
            }
            return pageSIDs;
        }

        /// <summary>
        /// 根据页面标识查找索引.
        /// </summary>
        /// <param name="pageSID">页面标识</param>
        /// <returns>返回基于0的索引号，失败时返回-1</returns> 
        public int GetIndexByPageSID(string pageSID)
        {
            // FindIndex returns -1 when no page has the identifier, which the navigation methods
            // below must handle.
            return GetPagesRef().FindIndex(item => { return item.GetSID() == pageSID; });
        }

        /// <summary>
        /// 根据页面标识获取页面
        /// </summary>
        /// <param name="pageSID">页面标识</param>
        /// <returns>返回页面</returns>
        public PageBase GetPageBySID(string pageSID)
        {
            // Returns null when no page matches; ContainsPage depends on this.
            return GetPagesRef().Find(item => { return item.GetSID() == pageSID; });
        }

        /// <summary>
        /// 根据索引获取页面
        /// </summary>
        /// <param name="index">基于0的索引号</param>
        /// <returns>返回页面</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">索引号超出范围</exception>
        /// <exception cref="System.ArgumentException">索引号格式不正确</exception>
        public PageBase GetPageByIndex(int index)
        {
            // There is no bounds check here. The List indexer throws ArgumentOutOfRangeException
            // for an index below zero or at or beyond the count.
            return GetPagesRef()[index];
        }

        /// <summary>
        /// 获取下一个页面.
        /// </summary>
        /// <param name="pageSID">页面标识.</param>
        /// <returns>返回下一个页面，失败时返回NULL.</returns>
        public PageBase GetNextPage(string pageSID)
        {
            // When Identifier.IsEmpty accepts the identifier, navigation starts at the beginning:
            // the first page, or null for an empty list.
            if (TelleRio.Infrastructure.DataType.Identifier.IsEmpty(pageSID))//获取第一个页面
            {
                return GetPageCount() > 0 ? GetPageByIndex(0) : null;
            }
            else
            {
                int index = GetIndexByPageSID(pageSID);
                // Both the found index (-1 for an unknown identifier) and the following index are
                // checked against the page count before the access below. For example, with 3
                // pages and the identifier at index 2, the following index is 3.
                if (Infrastructure.DataType.Index.OutOfRangeWithCount(index, GetPageCount())
                    || Infrastructure.DataType.Index.OutOfRangeWithCount(index + 1, GetPageCount()))
                {
                    return null;
                }

                // The pre-increment makes the access read the following page.
                return GetPageByIndex(++index);
            }
        }

        /// <summary>
        /// 获取指定页面的下一个页面.
        /// </summary>
        /// <param name="page">页面对象，可以为NULL</param>
        /// <returns>返回下一个页面，失败时返回NULL.</returns>
        public PageBase GetNextPage(PageBase page)
        {
            return GetNextPage(page == null ? null : page.GetSID());
        }

        /// <summary>
        /// 获取前一个页面.
        /// </summary>
        /// <param name="pageSID">页面标识.</param>
        /// <returns>返回前一个页面，失败时返回NULL.</returns>
        public PageBase GetPriorPage(string pageSID)
        {
            // Unlike GetNextPage, there is no branch for an empty identifier, so null or unknown
            // identifiers go straight through the index search.
            int index = GetIndexByPageSID(pageSID);
            // Null is returned when Index.IsMinOrEmpty matches the found index. Otherwise --index
            // reads the preceding page, and the indexer throws if the result is negative.
            if (TelleRio.Infrastructure.DataType.Index.IsMinOrEmpty(index))
            {
                return null;
            }

            return GetPagesRef()[--index];
        }

        /// <summary>
        /// 获取指定页面的前一个页面.
        /// </summary>
        /// <param name="page">页面对象，可以为NULL</param>
        /// <returns>返回前一个页面，失败时返回NULL.</returns>
        public PageBase GetPriorPage(PageBase page)
        {
            return GetPriorPage(page == null ? null : page.GetSID());
        }

        /// <summary>
        /// 指定页面是否是第一个页面.
        /// </summary>
        /// <param name="pageSID">页面标识.</param>
        /// <returns>如果是第一个页面则返回“真”，否则返回“假”.</returns>
        public bool IsFirstPage(string pageSID)
        {
            // An empty list has no first page. Because comparison is plain string equality, a null
            // identifier matches only a page whose GetSID returns null.
            return (GetPageCount() > 0 && GetPageByIndex(0).GetSID() == pageSID);
        }

        /// <summary>
        /// 指定页面是否是第一个页面.
        /// </summary>
        /// <param name="page">页面对象，可以为NULL</param>
        /// <returns>如果是第一个页面则返回“真”，否则返回“假”.</returns>
        public bool IsFirstPage(PageBase page)
        {
            return IsFirstPage(page == null ? null : page.GetSID());
        }

        /// <summary>
        /// 指定页面是否是最后一页.
        /// </summary>
        /// <param name="pageSID">页面标识.</param>
        /// <returns>如果是最后一页则返回“真”，否则返回“假”.</returns>
        public bool IsLastPage(string pageSID)
        {
            // Example: with 4 pages, the page at index 3 is compared.
            return (GetPageCount() > 0 && GetPageByIndex(GetPageCount() - 1).GetSID() == pageSID);
        }

        /// <summary>
        /// 指定页面是否是最后一页.
        /// </summary>
        /// <param name="page">页面对象，可以为NULL</param>
        /// <returns>如果是最后一页则返回“真”，否则返回“假”.</returns>
        public bool IsLastPage(PageBase page)
        {
            return IsLastPage(page == null ? null : page.GetSID());
        }

        /// <summary>
        /// 枚举页面集合.
        /// </summary>
        /// <returns>返回页面集合.</returns>
        public IEnumerable<PageBase> EnumPages()
        {
            // Returns the list itself, so adding or removing pages while enumerating makes the
            // enumeration throw, as with any List.
            return GetPagesRef();
        }

        /// <summary>
        /// 是否包含试题单.
        /// </summary>
        /// <param name="page">试题单对象</param>
        /// <returns>返回“真”标识含有，否则返回“假”</returns>
        public bool ContainsPage(PageBase page)
        {
            return ContainsPage(page == null ? null : page.GetSID());
        }

        /// <summary>
        /// 是否包含试题单.
        /// </summary>
        /// <param name="pageSID">试题单标识.</param>
        /// <returns>返回“真”标识含有，否则返回“假”</returns>
        public bool ContainsPage(string pageSID)
        {
            // Membership is by identifier, not by reference, so a different object with the same
            // identifier counts as contained.
            return GetPageBySID(pageSID) != null;
        }

        #endregion public methods...
    }
}

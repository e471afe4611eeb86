using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Response
{
    /// <summary>
    /// 书卷单元回答列表
    /// </summary>
    public class PageResponseList : List<PageResponse>, IPageResponseCollection, IPageResponseSource
    {
        public PageResponseList() { }

        public PageResponseList(IEnumerable<PageResponse> collection) : base(collection) { }

        public PageResponse GetPageResponseBySID(string sid)
        {
            return this.Find(pageResponse => pageResponse.EqualsSID(sid));
        }

        public IdentifierList GetSIDs()
        {
            return new IdentifierList(this.Select(pageResponse => pageResponse.SID));
        }

        /// <summary>
        /// 某页面的全部回答（按列表顺序）
        /// </summary>
        public List<PageResponse> GetByPage(string pageSID)
        {
            return this.FindAll(pageResponse => pageResponse.EqualsPage(pageSID));
        }

        /// <summary>
        /// 某页面的第一个回答；没有时返回 null。
        /// </summary>
        public PageResponse GetFirstByPage(string pageSID)
        {
            return this.Find(pageResponse => pageResponse.EqualsPage(pageSID));
        }

        public List<PageResponse> GetByPages(IdentifierList pageSIDs)
        {
            return this.FindAll(pageResponse => pageSIDs.ContainsSID(pageResponse.Page));
        }

        /// <summary>
        /// 全部回答的明细（按回答顺序）
        /// </summary>
        public IPageResponseEntryCollection GetPageResponseEntries()
        {
            return new PageResponseEntryList(this.SelectMany(pageResponse => pageResponse.Entries));
        }

        public IPageResponseEntryCollection GetPageResponseEntriesByItem(string item)
        {
            PageResponseEntryList entries = new PageResponseEntryList();
            foreach (PageResponse pageResponse in this)
            {
                entries.AddRange(pageResponse.Entries.Where(entry => entry.EqualsItem(item)));
            }
            return entries;
        }

        /// <summary>
        /// 某题在指定交互项上的回答明细
        /// </summary>
        public PageResponseEntryList GetPageResponseEntriesByItemAndInteractions(string item, IEnumerable<string> interactions)
        {
            PageResponseEntryList entries = new PageResponseEntryList();
            foreach (PageResponse pageResponse in this)
            {
                entries.AddRange(pageResponse.Entries.Where(entry => entry.EqualsItem(item) && interactions.Any(interaction => entry.EqualsInteraction(interaction))));
            }
            return entries;
        }
    }
}

using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Page.Refer
{
    /// <summary>
    /// 页面引用：在给定的页面集合中解析出页面。
    /// </summary>
    public interface IPageRefer
    {
        PageBase GetReferPage(IPageSet pageSet);
    }

    public abstract class PageReferBase : IPageRefer
    {
        public abstract PageBase GetReferPage(IPageSet pageSet);

        /// <summary>
        /// 两个引用是否指向同一页面
        /// </summary>
        public abstract bool MatchRefer(PageReferBase obj);
    }

    /// <summary>
    /// 以页面标识引用页面
    /// </summary>
    public class PageIdentifierRefer : PageReferBase
    {
        public PageIdentifierRefer(string pageSID)
        {
            this.PageSID = pageSID;
        }

        public string PageSID { get; set; }

        public override PageBase GetReferPage(IPageSet pageSet)
        {
            return pageSet.GetPageBySID(this.PageSID);
        }

        public override bool MatchRefer(PageReferBase obj)
        {
            PageIdentifierRefer refer = obj as PageIdentifierRefer;
            return refer != null && Identifier.EqualSID(refer.PageSID, this.PageSID);
        }

        public PageIdentifierRefer Clone()
        {
            return new PageIdentifierRefer(this.PageSID);
        }
    }

    /// <summary>
    /// 相对引用：依赖页面集合才能确定页面，可转换为标识引用。
    /// </summary>
    public abstract class PageRelativeReferBase : PageReferBase
    {
        public PageIdentifierRefer ConvertToIdentifierRefer(IPageSet pageSet)
        {
            return new PageIdentifierRefer(this.GetReferPage(pageSet).GetSID());
        }
    }

    /// <summary>
    /// 以页面序号（从1起）引用页面
    /// </summary>
    public class PageSequenceRefer : PageRelativeReferBase
    {
        public PageSequenceRefer(int pageSeq)
        {
            this.PageSeq = pageSeq;
        }

        public int PageSeq { get; set; }

        public override PageBase GetReferPage(IPageSet pageSet)
        {
            int index = IntSequence.ToIndex(this.PageSeq);
            return Index.OutOfRangeWithCount(index, pageSet.GetPageCount()) ? null : pageSet.GetPageByIndex(index);
        }

        public override bool MatchRefer(PageReferBase obj)
        {
            PageSequenceRefer refer = obj as PageSequenceRefer;
            return refer != null && refer.PageSeq == this.PageSeq;
        }
    }

    /// <summary>
    /// 有序的页面引用集合
    /// </summary>
    public interface IPageReferCollection : IEnumerable<PageReferBase>
    {
        int GetPageReferCount();
        PageReferBase GetPageReferByIndex(int index);
        int GetIndexByPageRefer(PageReferBase pageRefer);
        bool IsFirstPageRefer(PageReferBase pageRefer);
        bool IsLastPageRefer(PageReferBase pageRefer);
    }

    public class PageReferList : List<PageReferBase>, IPageReferCollection
    {
        public PageReferList() { }

        public PageReferList(IEnumerable<PageReferBase> collection) : base(collection) { }

        public int GetPageReferCount() { return this.Count; }

        public PageReferBase GetPageReferByIndex(int index) { return this[index]; }

        public int GetIndexByPageRefer(PageReferBase pageRefer)
        {
            return this.FindIndex(item => item.MatchRefer(pageRefer));
        }

        public bool IsFirstPageRefer(PageReferBase pageRefer)
        {
            return this.Count > 0 && this[0].MatchRefer(pageRefer);
        }

        public bool IsLastPageRefer(PageReferBase pageRefer)
        {
            return this.Count > 0 && this[this.Count - 1].MatchRefer(pageRefer);
        }
    }

    /// <summary>
    /// 时间轴中运作的页面引用
    /// </summary>
    public class PageReferSet : PageReferList
    {
    }
}

using System.Collections.Generic;
using TelleRio.Biz.Model.Item.Refer;

namespace TelleRio.Biz.Model.Paper.Page.Block
{
    /// <summary>
    /// 页面题引用块：引用一道题及其视图序号。
    /// </summary>
    public class PageItemBlock
    {
        public ItemReferBase ItemRefer { get; set; }

        /// <summary>
        /// 题视图序号（从1起）
        /// </summary>
        public int ItemViewSeq { get; set; }
    }

    /// <summary>
    /// 页面导语块
    /// </summary>
    public class PageLeadBlock
    {
        public PageLeadBlock(string content)
        {
            this.Content = content;
        }

        public string Content { get; set; }
    }

    /// <summary>
    /// 呈现用的页面导语块
    /// </summary>
    public class PageDisplayLeadBlock : PageLeadBlock
    {
        public PageDisplayLeadBlock(string content) : base(content) { }

        public PageDisplayLeadBlock(Content content) : base(content.Text) { }
    }

    public class PageLeadBlockCollection : List<PageLeadBlock>
    {
        public PageLeadBlockCollection() { }

        public PageLeadBlockCollection(IEnumerable<PageLeadBlock> collection) : base(collection) { }
    }
}

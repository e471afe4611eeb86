using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Page.Block
{
    /// <summary>
    /// 呈现用的页面题块：页面题块引用的题及其视图序号。
    /// </summary>
    public class PageDisplayItemBlock
    {
        public PageDisplayItemBlock(TelleRio.Biz.Model.Item.Item item, int itemViewSeq)
        {
            this.Item = item;
            this.ItemViewSeq = itemViewSeq;
        }

        public TelleRio.Biz.Model.Item.Item Item { get; set; }

        /// <summary>
        /// 题视图序号（从1起）
        /// </summary>
        public int ItemViewSeq { get; set; }
    }

    /// <summary>
    /// 呈现用的页面题块集合。
    /// </summary>
    public class PageDisplayItemBlockCollection : List<PageDisplayItemBlock>
    {
        public PageDisplayItemBlockCollection()
        {
        }

        public PageDisplayItemBlockCollection(IEnumerable<PageDisplayItemBlock> collection) : base(collection)
        {
        }
    }

    /// <summary>
    /// 页面导语的内容。
    /// </summary>
    public class Content
    {
        public Content(string text)
        {
            this.Text = text;
        }

        public string Text { get; set; }
    }
}

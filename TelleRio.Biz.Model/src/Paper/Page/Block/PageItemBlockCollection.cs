using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Page.Block
{
    /// <summary>
    /// 试卷项目块集合类.
    /// </summary>
    public class PageItemBlockCollection : List<PageItemBlock>
    {
        /// <summary>
        /// 初始化PageItemBlockCollection类的新实例.
        /// </summary>
        public PageItemBlockCollection()
            : base()
        { }

        /// <summary>
        /// 使用一组试题块初始化PageItemBlockCollection类的新实例.
        /// </summary>
        /// <param name="collection">试卷项目块集合</param>
        public PageItemBlockCollection(IEnumerable<PageItemBlock> collection)
            : base(collection)
        { }

        /// <summary>
        /// 使用一组试题块初始化PageItemBlockCollection类的新实例.
        /// </summary>
        /// <param name="collection">试卷项目块集合</param>
        public PageItemBlockCollection(params PageItemBlock[] collection)
            : base(collection)
        { }
    }
}

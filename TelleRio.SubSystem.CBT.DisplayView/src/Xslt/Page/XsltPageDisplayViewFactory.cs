/*
 * Builds XSLT page display views from a page of the paper. MakeFromPage asks the page view mapper
 * held in XsltDisplayViewContext.Current for the view family that matches the page's family, and
 * creates the bare view through MakeFromViewFamily. It then fills the lead blocks from the data
 * source's leads for the page's lead blocks. It fills the item blocks by resolving each of the
 * page's item blocks against all items of the paper, and finally attaches the data context. The
 * mapper must be assigned to the shared context before the first page is built. One factory
 * instance is shared, created on first request.
 */
using System.Collections.Generic;
using System.Diagnostics;

using TelleRio.Infrastructure.DataType;

using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Resource;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.HTML;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Item.Resource;

using TelleRio.SubSystem.CBT.Model.DisplayView;
using TelleRio.SubSystem.CBT.Model.DisplayView.Page;
using TelleRio.SubSystem.CBT.Model.DisplayView.Item;
using TelleRio.SubSystem.CBT.Model.DisplayView.Environment;
using TelleRio.SubSystem.CBT.DisplayView.Html;

using TelleRio.Support.Functions;

using TelleRio.Biz.Model.Paper;
using TelleRio.SubSystem.CBT.Model.DisplayView.Item.Question;
using TelleRio.SubSystem.CBT.Model.Question.Response;
using TelleRio.Biz.Model.ItemResponse;
using TelleRio.Biz.Model.Exam.SubjectDataModel;


namespace TelleRio.SubSystem.CBT.DisplayView.Xslt.Page
{
    /// <summary>
    /// XSLT试题页面展示视图工厂对象，负责弹性试卷试题页面展示视图，依据试卷试题页面估价视图类型族，构造指定类型为类型族中指定试卷试题页面形态的试卷试题页面展示视图对象
    /// </summary>
    public class XsltPageDisplayViewFactory : IPageDisplayViewFactory
    {
        /// <summary>
        /// 获取XSLT试题展示视图工厂对象的唯一实例对象。
        /// </summary>
        /// <returns>返回XSLT试题展示视图工厂对象的唯一实例对象。</returns>
        public static XsltPageDisplayViewFactory GetInstance()
        {
            // The instance is created lazily on the first call and reused afterwards; the private
            // constructor leaves this method as the only way for other classes to get one.
            if (_instance == null)
            {
                _instance = new XsltPageDisplayViewFactory();
            }
            return _instance;
        }
        private static XsltPageDisplayViewFactory _instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        private XsltPageDisplayViewFactory()
        {
        }

        /// <summary>
        /// 获取当前上下文中指定的试题展示视图映射对象，并进行合法性弹性调整
        /// </summary>
        /// <returns>返回当前上下文中指定的完成各种合法性弹性调整后的试题展示视图映射对象</returns>
        protected IPageDisplayViewMapper GetPageDisplayViewMapper()
        {
            // Debug.Assert only runs in debug builds; in a release build a missing mapper is
            // returned as null, and the family lookup in MakeFromPage then throws
            // NullReferenceException.
            Debug.Assert(XsltDisplayViewContext.Current.PageDisplayViewMapper != null);
            return XsltDisplayViewContext.Current.PageDisplayViewMapper;
        }

        /// <summary>
        /// 获取当前上下文中指定的展示视图环境驱动器对象，并进行合法性弹性调整
        /// </summary>
        /// <returns>返回当前上下文中指定的完成各种合法性弹性调整后的展示视图环境驱动器对象</returns>
        protected IDisplayViewEnvironmentRedirector GetDisplayViewEnvironmentRedirector()
        {
            // Returned as stored in the shared context, with no check, so callers must handle
            // null.
            return XsltDisplayViewContext.Current.DisplayViewEnvironmentRedirector;
        }

        #region IPageDisplayViewFactory 接口成员

        /// <summary>
        /// 依据试卷试题页面估价视图类型族，构造相应类型的试卷试题页面展示视图对象
        /// </summary>
        /// <param name="viewFamily">试卷试题页面估价视图类型族</param>
        /// <param name="viewProvider">展示视图提供器</param>
        /// <returns>返回试卷试题页面展示视图对象</returns>
        public IPageDisplayView MakeFromViewFamily(PageDisplayViewFamily viewFamily, IDisplayViewProvider viewProvider)
        {
            // 直接构造并返回试卷试题页面展示视图对象
            XsltPageDisplayView xsltPageDisplayView = new XsltPageDisplayView();
            // Only the family and provider are set here; a view made this way has no page, blocks
            // or data context until a caller such as MakeFromPage assigns them.
            xsltPageDisplayView.PageDisplayViewFamily = viewFamily;
            xsltPageDisplayView.ViewProvider = viewProvider;
            return xsltPageDisplayView;
        }

        /// <summary>
        /// 依据试卷试题页面对象，构造相应类型的试卷试题页面展示视图对象
        /// </summary>
        /// <param name="page">当前页面对象</param>
        /// <param name="viewDataContext">当前视图数据上下文</param>
        /// <param name="viewProvider">展示视图提供器</param>
        /// <param name="viewDataSource">当前试卷试题页面展示视图数据源对象</param>
        /// <returns>返回试卷试题页面展示视图对象</returns>
        public IPageDisplayView MakeFromPage(PageBase page, DisplayViewDataContext viewDataContext, IPageDisplayViewDataSource viewDataSource, IDisplayViewProvider viewProvider)
        {
            // 依据试卷试题页面对象，找出该页面对象应该绑定的试卷试题页面估价视图类型族
            PageDisplayViewFamily estimatePageDisplayViewFamily = GetPageDisplayViewMapper().LookupPageDisplayViewFamilyByPageFamily(page.Family);
            // If the mapper knows no family for page.Family, only debug builds stop here; release
            // builds go on with a null family on the view.
            Debug.Assert(estimatePageDisplayViewFamily != null);
            // 依据取得的试卷试题页面估价视图类型族，构造给定试卷试题页面对象的试卷试题页面展示视图对象
            IPageDisplayView xsltPageDisplayView = this.MakeFromViewFamily(estimatePageDisplayViewFamily, viewProvider);
            xsltPageDisplayView.ViewProvider = viewProvider;
            // Lead blocks keep the order returned by FindLeadsByBlocks, and item blocks follow the
            // page's item block order, each carrying its ItemViewSeq.
            xsltPageDisplayView.Page = page;

            // 获取当前页面的领域试题群块集合
            PageLeadBlockCollection leadBlockCollection = page.GetLeadBlocks();
            // 通过当前上下文环境的展示视图数据源，依次获取导语中所包含的所有领域试题
            List<Content> leadContents = viewDataSource.FindLeadsByBlocks(viewDataContext.Paper, leadBlockCollection);
            // 申明页面展示视图导语群块集合
            xsltPageDisplayView.LeadBlocks = new PageDisplayLeadBlockCollection();
            // 遍历每个领域试题对象
            foreach (var leadContent in leadContents)
            {
                // 构造一个页面展示视图导语群块对象，并添加到对应的试题展示视图群块集合中
                xsltPageDisplayView.LeadBlocks.Add(new PageDisplayLeadBlock(leadContent));
            }

            // 获取当前页面的试题块集合
            PageItemBlockCollection itemBlockCollection = page.GetItemBlocks();
            // 设置试题对象集合对象
            ItemList itemList = viewDataSource.FindItemsByPaper(viewDataContext.Paper);
            // 申明页面展示视图试题群块集合
            xsltPageDisplayView.ItemBlocks = new PageDisplayItemBlockCollection();
            // 遍历每个试题块对象
            foreach (var itemBlock in itemBlockCollection)
            {
                // 获取指定的试题对象
                TelleRio.Biz.Model.Item.Item item = itemBlock.ItemRefer.GetReferItem(itemList);
                // 构造一个页面展示视图试题群块对象，并添加到对应的试题展示视图群块集合中
                xsltPageDisplayView.ItemBlocks.Add(new PageDisplayItemBlock(item, itemBlock.ItemViewSeq));
            }

            // The data context is attached last, after both block collections are complete; it is
            // the same object whose Paper was used above to look up the leads and items.
            xsltPageDisplayView.ViewDataContext = viewDataContext;

            return xsltPageDisplayView;
        }
        #endregion
    }
}

using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.DisplayView;

using TelleRio.Infrastructure.Function;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Page
{
    /// <summary>
/// 页面展示视图工厂
/// </summary>
public interface IPageDisplayViewFactory
{
    /// <summary>
    /// 创建页面展示视图
    /// </summary>
    /// <param name="viewFamily">视图家族</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>页面展示视图对象</returns>
    IPageDisplayView MakeFromViewFamily(
        PageDisplayViewFamily viewFamily
        , IDisplayViewProvider viewProvider);
    /// <summary>
    /// 创建页面展示视图
    /// </summary>
    /// <param name="page">页面</param>
    /// <param name="viewDataContext">视图数据上下文</param>
    /// <param name="viewDataSource">视图数据源</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>页面展示视图对象</returns>
    IPageDisplayView MakeFromPage(
        PageBase page
        , DisplayViewDataContext viewDataContext
        , IPageDisplayViewDataSource viewDataSource
        , IDisplayViewProvider viewProvider);
}
}

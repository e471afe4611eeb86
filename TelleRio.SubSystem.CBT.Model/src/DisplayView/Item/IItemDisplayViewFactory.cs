using System.Collections.Generic;

using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Infrastructure.Function;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Item
{
    /// <summary>
/// 题目展示视图工厂
/// </summary>
public interface IItemDisplayViewFactory
{
    /// <summary>
    /// 创建题目展示视图
    /// </summary>
    /// <param name="viewFamily">视图家族</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>题目展示视图对象</returns>
    IItemDisplayView MakeFromViewFamily(
        ItemDisplayViewFamily viewFamily
        , IDisplayViewProvider viewProvider);
    /// <summary>
    /// 创建题目展示视图
    /// </summary>
    /// <param name="family">题目家族</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>题目展示视图对象</returns>
    List<IItemDisplayView> MakeFromFamily(
        Biz.Model.Item.ItemFamily family
        , IDisplayViewProvider viewProvider);
    /// <summary>
    /// 创建题目展示视图
    /// </summary>
    /// <param name="item">题目</param>
    /// <param name="viewFamily">视图家族</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>题目展示视图对象</returns>
    IItemDisplayView MakeFromItem(
        Biz.Model.Item.Item item
        , ItemDisplayViewFamily viewFamily
        , IDisplayViewProvider viewProvider);
    /// <summary>
    /// 创建题目展示视图
    /// </summary>
    /// <param name="item">题目</param>
    /// <param name="viewSeq">视图序列</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>题目展示视图对象</returns>
    IItemDisplayView MakeFromItem(
        Biz.Model.Item.Item item
        , int viewSeq
        , IDisplayViewProvider viewProvider);
    /// <summary>
    /// 创建题目展示视图
    /// </summary>
    /// <param name="item">题目</param>
    /// <param name="viewProvider">视图提供者</param>
    /// <returns>题目展示视图对象</returns>
    List<IItemDisplayView> MakeFromItem(
        Biz.Model.Item.Item item
        , IDisplayViewProvider viewProvider);
}
}

/*
 * Extends the display view contract with the item being shown and the item view family used to
 * present it.
 */
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Paper.DisplayView;

using TelleRio.Infrastructure.Function;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Item
{
    /// <summary>
/// 题目展示视图
/// </summary>
public interface IItemDisplayView : IDisplayView
{
    ItemDisplayViewFamily ItemDisplayViewFamily { get; set; }
    Biz.Model.Item.Item Item { get; set; }
}
}

/*
 * Extends the display view contract with the page being shown, its page view family, and the lead
 * and item block collections that belong to that page view.
 */
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Biz.Model.Paper.DisplayView;

using TelleRio.Infrastructure.Function;
using TelleRio.Support.Functions;
using TelleRio.SubSystem.CBT.Model.DisplayView;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Page
{
    /// <summary>
/// 页面展示视图
/// </summary>
public interface IPageDisplayView : IDisplayView
{
    PageDisplayViewFamily PageDisplayViewFamily { get; set; }
    PageBase Page { get; set; }
    PageDisplayLeadBlockCollection LeadBlocks { get; set; }
    PageDisplayItemBlockCollection ItemBlocks { get; set; }
}
}

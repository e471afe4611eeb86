/*
 * Supplies what a page view needs: lead content for given lead blocks and items for given item
 * blocks, each looked up within one paper, or every item of that paper.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Page.Block;
using TelleRio.Biz.Model.Item;
using TelleRio.Biz.Model.Item.Set;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Page
{
    /// <summary>
/// 页面展示视图数据源
/// </summary>
public interface IPageDisplayViewDataSource
{
    List<Content> FindLeadsByBlocks(PaperBase paper
        , PageLeadBlockCollection pageLeadBlocks);
    ItemList FindItemsByBlocks(PaperBase paper
        , PageItemBlockCollection pageItemBlocks);
    ItemList FindItemsByPaper(PaperBase paper);
}
}

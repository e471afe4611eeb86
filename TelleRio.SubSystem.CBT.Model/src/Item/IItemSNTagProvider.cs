using System.Collections.Generic;

using TelleRio.Infrastructure.Function;
using TelleRio.Biz.Model.Item;

namespace TelleRio.SubSystem.CBT.Model.Item
{
    /// <summary>
/// 试题后台管理题目SN替代标记提供者
/// </summary>
public interface IItemSNTagProvider
{
    /// <summary>
    /// 获得各个题目的SN替代标记
    /// </summary>
    /// <returns>题目的SN替代标记列表</returns>
    List<ItemSNTag> GetDistinctItemSNTags();
    /// <summary>
    /// 获得某题目的题目SN替代标记
    /// </summary>
    /// <param name="itemSID">题目SID</param>
    /// <returns>题目的SN替代标记列表</returns>
    List<ItemSNTag> GetDistinctItemSNTagsBySubItem(
        string itemSID);
    /// <summary>
    /// 获得某题目的题目版本SN替代标记
    /// </summary>
    /// <param name="subItemSID">题目版本SID</param>
    /// <returns>题目SN替代标记列表</returns>
    List<SubItemSNTag> GetDistinctSubItemSNTagsBySubItem(
        string subItemSID);
    /// <summary>
    /// 获得某题目的交互SN替代标记
    /// </summary>
    /// <param name="subItemSID">题目版本SID</param>
    /// <returns>交互SN替代标记列表</returns>
    List<InteractionSNTag> GetDistinctInteractionSNTagsBySubItem(
        string subItemSID);
    /// <summary>
    /// ItemSNTag是否为空
    /// </summary>
    /// <returns>空->true</returns>
    bool ExistsItemSNTags();
    /// <summary>
    /// SubItemSNTag是否为空
    /// </summary>
    /// <returns>空->true</returns>
    bool ExistsSubItemSNTags();
    /// <summary>
    /// InteractionSNTag是否为空
    /// </summary>
    /// <returns>空->true</returns>
    bool ExistsInteractionSNTags();
}
}

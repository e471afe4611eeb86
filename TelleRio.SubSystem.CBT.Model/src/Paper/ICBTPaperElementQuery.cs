using System.Collections;
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.Model.Paper.Page;

namespace TelleRio.SubSystem.CBT.Model.Paper
{
    /// <summary>
/// CBT试卷元素查询器
/// </summary>
public interface ICBTPaperElementQuery
{
    /// <summary>
    /// 根据页面的SID查找节的SID
    /// </summary>
    /// <param name="pageSID">页面SID</param>
    /// <returns>节的SID</returns>
    string SelectSectionSIDByPageSID(string pageSID);
    /// <summary>
    /// 根据节SID查找页面SID列表
    /// </summary>
    /// <param name="sectionSID">节SID</param>
    /// <returns>页面的SID列表</returns>
    IdentifierList SelectPageSIDsBySectionSID(string sectionSID);
    /// <summary>
    /// 从在卷页面表查找出所有元素的映射
    /// </summary>
    /// <returns>试卷元素映射列表</returns>
    IEnumerable<SEMapping> SelectSEMappings();
    /// <summary>
    /// 根据试题交互SID查找试题元素映射
    /// </summary>
    /// <param name="interactionSID">试题交互SID</param>
    /// <returns>试题元素映射</returns>
    SEMapping SelectSEMappingByInteractionSID(string interactionSID);
    /// <summary>
    /// 根据页面SID列表选择试题元素路径
    /// </summary>
    /// <param name="pageSIDs">页面SID列表</param>
    /// <returns>试题元素路径列表</returns>
    PageItemElementPathsDictionary SelectItemElementPathsByPageSIDs(
        IEnumerable<string> pageSIDs);
    /// <summary>
    /// 根据页面SID查找相应的所有eip
    /// 选出的顺序需要和ItemList一致
    /// </summary>
    /// <param name="pageSID">页面SID</param>
    /// <returns>试题元素路径列表</returns>
    ItemElementPathList SelectItemElementPathsByPageSID(
        string pageSID);
    /// <summary>
    /// 根据页面SID查找相应的试题SID列表
    /// 需要和eip建立相同的顺序
    /// </summary>
    /// <param name="pageSID">页面SID</param>
    /// <returns>试题SID列表</returns>
    IdentifierList SelectItemSIDsByPageSID(string pageSID);
    /// <summary>
    /// 根据试题元素路径查找页面SID
    /// </summary>
    /// <param name="itemElementPath">试题元素路径</param>
    /// <returns>页面SID</returns>
    string SelectPageSIDByItemElementPath(
        ItemElementPath itemElementPath);
    /// <summary>
    /// 根据页面SID查找页面的SN替代映射
    /// </summary>
    /// <param name="pageSID">页面SID</param>
    /// <returns>SN替代映射集合</returns>
    SNMappingList SelectSNMappingsByPageSID(string pageSID);
    /// <summary>
    /// 根据题目SID和交互SID查找替代映射
    /// </summary>
    /// <param name="itemSID">题目SID</param>
    /// <param name="interactionSID">交互SID</param>
    /// <returns>替代映射对象</returns>
    SNMapping SelectSNMappingByItemAndInteraction(
        string itemSID, string interactionSID);
    /// <summary>
    /// 根据题目SID查找该试题在CBT中使用次数，即试卷SID列表
    /// </summary>
    /// <param name="itemSID">题目查找条件</param>
    /// <returns>满足条件的试卷SID列表</returns>
    IdentifierList SelectPageSIDsWithDistinctByItemSID(
        string itemSID);
}
}

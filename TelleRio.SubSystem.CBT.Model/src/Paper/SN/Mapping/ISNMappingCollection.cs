/*
 * An enumerable set of SN mappings that finds a mapping by item element path, sorts by display
 * sequence and filters by level. The sort and each filter return an ISNMappingCollection, so calls
 * can be chained, for example GetInteractionSNMappings().OrderBySortSeq().
 */
using System.Collections;
using System.Collections.Generic;

using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Item.Element;

namespace TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping
{
    /// <summary>
/// SN替代映射集合
/// </summary>
public interface ISNMappingCollection : IEnumerable<SNMapping>
{
    /// <summary>
    /// 根据试题元素路径找SN替代映射
    /// </summary>
    /// <param name="itemElementPath">试题元素路径</param>
    /// <returns>SN替代映射</returns>
    SNMapping GetSNMappingByPath(ItemElementPath itemElementPath);
    /// <summary>
    /// 按照显示顺序给集合排序
    /// </summary>
    /// <returns>排序结果集合</returns>
    ISNMappingCollection OrderBySortSeq();
    ISNMappingCollection GetItemSNMappings();
    ISNMappingCollection GetSubItemSNMappings();
    ISNMappingCollection GetInteractionSNMappings();
}
}

/*
 * Declares the data-access contract for interaction rows: bulk import from a reader, export by
 * partition or by item SIDs, delete by partition, insert of CBT_QB_INTERACTION entities, and a
 * grouped load.
 */
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// The export by item SIDs takes divVal first, while the load takes itemSIDs first. The load
    /// returns two string-keyed dictionary levels with a list of entities at the leaf.
    /// </summary>
    public interface ICBTQBInteractionDAO
    {
         /// 导入记录集
        int ImportInteractionRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportInteractionRecordsByDivVal(string divVal);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteInteractionRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertInteractions(IEnumerable<CBT_QB_INTERACTION> entities);

        /// 按题号Sids，按划分标识DIV_VAL加载实体
        Dictionary<string,Dictionary<string,List<CBT_QB_INTERACTION>>> LoadInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

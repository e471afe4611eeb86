/*
 * Declares the access contract for CBT_QB_ITEM_MARK data: import from a reader, export by
 * partition or by item SIDs, delete by partition, insert, and load by item SIDs.
 */
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// The two item-SID methods take their arguments in opposite order: export is (divVal,
    /// itemSIDs) and load is (itemSIDs, divVal). Positional calls must follow each signature.
    /// </summary>
    public interface ICBTQBItemMarkDAO
    {
         /// 导入记录集
        int ImportItemMarkRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportItemMarkRecordsByDivVal(string divVal);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportItemMarkRecordsByItemSIDs(string divVal,IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteItemMarkRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertItemMarks(IEnumerable<CBT_QB_ITEM_MARK> entities);
        /// 按题号Sids，按划分标识DIV_VAL加载实体
        List<CBT_QB_ITEM_MARK> LoadItemMarksByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

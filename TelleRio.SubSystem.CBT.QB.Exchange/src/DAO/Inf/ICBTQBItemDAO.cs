using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 试题(CBT_QB_ITEMS)，DAO接口
    /// </summary>
    public interface ICBTQBItemDAO
    {
         /// 导入记录集
        int ImportItemRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportItemRecordsByDivVal(string divVal);

        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportItemRecordsByItemSIDs(string divVal,IEnumerable<string> itemSIDs);

        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteItemRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertItems(IEnumerable<CBT_QB_ITEM> entities);
        /// 按题号Sids，按划分标识DIV_VAL加载实体
        List<CBT_QB_ITEM> LoadItemsBySIDs(IEnumerable<string> itemSIDs, string divVal); 
        /// 按题号给定的题目Sids和划分标识DIV_VAL，加载唯一独立的属性集Sids
        List<string> LoadAttrSetSIDsWithDistinctByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

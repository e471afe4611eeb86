using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题目资源（CBT_QB_ITEM_RESOURCES），DAO接口
    /// </summary>
    public interface ICBTQBItemResourceDAO
    {
         /// 导入记录集
        int ImportItemResourceRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportItemResourceRecordsByDivVal(string divVal);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportItemResourceRecordsByItemSIDs(string divVal,IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteItemResourceRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertItemResources(IEnumerable<CBT_QB_ITEM_RESOURCE> entities);
        /// 按题号Sids，按划分标识DIV_VAL加载实体
        List<CBT_QB_ITEM_RESOURCE> LoadItemResourcesByItemSIDs(IEnumerable<string> itemSIDs,string divVal);
    }
}

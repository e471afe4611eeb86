using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷库子题(CBT_QB_SUBITEMS)，DAO接口
    /// </summary>
    public interface ICBTQBSubItemDAO
    {
         /// 导入记录集
        int ImportSubItemRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportSubItemRecordsByDivVal(string divVal);

        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportSubItemRecordsByItemSIDs(string divVal,IEnumerable<string> itemSIDs);

        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteSubItemRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertSubItems(IEnumerable<CBT_QB_SUBITEM> entities);
        /// 按题号Sids，按划分标识DIV_VAL加载实体
        Dictionary<string,List<CBT_QB_SUBITEM>> LoadSubItemsByItemSIDs(IEnumerable<string> itemSIDs, string divVal);

    }
}

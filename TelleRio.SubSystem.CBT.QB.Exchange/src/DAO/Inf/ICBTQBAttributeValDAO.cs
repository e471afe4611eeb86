using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    ///  属性取值(CBT_QB_ATTRIBUTE_VALS)，DAO接口
    /// </summary>
    public interface ICBTQBAttributeValDAO
    {
        /// 导入记录集
        int ImportAttributeValRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportAttributeValRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteAttributeValRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertAttributeVals(IEnumerable<CBT_QB_ATTRIBUTE_VAL> entities);
        /// 按属性所在的题号给定的题目Sids，SidWithItem表示题干，实体字典以题号(SID)作为主键
        Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithItemByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
        /// 按属性所在的题号给定的题目Sids，SidWithSubItem表示小题，实体字典以题号(SID)作为主键
        Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithSubItemByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
        /// 按属性所在的题号给定的题目Sids，SidWithInteraction表示交互响应，实体字典以题号(SID)作为主键
        Dictionary<string, List<CBT_QB_ATTRIBUTE_VAL>> LoadAttributeValsWithInteractionByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

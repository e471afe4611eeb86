using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 文本编辑交互">TextEntry(CBT_QB_TEXTENTRY_INTERACTIONS)，DAO接口
    /// </summary>
    public interface ICBTQBTextEntryInteractionDAO
    {
         /// 导入记录集
        int ImportTextEntryInteractionRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportTextEntryInteractionRecordsByDivVal(string divVal);

        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportTextEntryInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteTextEntryInteractionRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertTextEntryInteractions(IEnumerable<CBT_QB_TEXTENTRY_INTERACTION> entities);
        /// 按题号Sids，按划分标识DIV_VAL加载实体
        Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_TEXTENTRY_INTERACTION>>> LoadTextEntryInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 选择交互(CBT_QB_CHOICE_INTERACTIONS)，DAO接口
    /// </summary>
    public interface ICBTQBChoiceInteractionDAO
    {
        /// 导入记录集
        int ImportChoiceInteractionRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportChoiceInteractionRecordsByDivVal(string divVal);
        /// 按记录阅读器对象，按划分标识DIV_VAL，题目ID读数据
        IDataReader ExportChoiceInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteChoiceInteractionRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertChoiceInteractions(IEnumerable<CBT_QB_CHOICE_INTERACTION> entities);
        /// 按题号Sids加载实体，实体字典以题号(SID)作为第1级主键[一层字典]，AnswerStatus为第2级主键[二层字典]，InteractionIndex为第3级主键[三层字典]
        Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_CHOICE_INTERACTION>>> LoadChoiceInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 试题属性集(CBT_QB_ATTRIBUTE_SETS)，DAO接口
    /// </summary>
    public interface ICBTQBAttributeSetDAO
    {
        /// 导入记录集
        int ImportAttributeSetRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportAttributeSetRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteAttributeSetRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertAttributeSets(IEnumerable<CBT_QB_ATTRIBUTE_SET> entities);
        /// 按Sids加载实体
        List<CBT_QB_ATTRIBUTE_SET> LoadAttributeSetsBySIDs(IEnumerable<string> attributeSetSIDs, string divVal);
    }
}

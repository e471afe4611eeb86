using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 私有属性定义信息表(CBT_QB_ATTRIBUTE_DEFS)，DAO接口
    /// </summary>
    public interface ICBTQBAttributeDefDAO
    {
        /// 导入记录集
        int ImportAttributeDefRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportAttributeDefRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteAttributeDefRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertAttributeDefs(IEnumerable<CBT_QB_ATTRIBUTE_DEF> entities);
        /// 按属性集Sids加载实体
        List<CBT_QB_ATTRIBUTE_DEF> LoadAttributeDefsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal);
    }
}

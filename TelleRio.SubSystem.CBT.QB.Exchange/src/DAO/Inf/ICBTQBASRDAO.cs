using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 试题属性值域规则描述信息(CBT_QB_ASRS)，DAO接口
    /// </summary>
    public interface ICBTQBASRDAO
    {
        /// 导入记录集
        int ImportASRRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportASRRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteASRRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertASRs(IEnumerable<CBT_QB_ASR> entities);
        /// 按属性集SIDs加载实体（记录集）字典，属性集(SID)作为主键，即一个属性集PeriodASR,RoleASR,SubjectASR,SupjectCodeASR属性SID对应一个或多个(属性名称+属性值+属性列表索引位置)
        Dictionary<string, List<CBT_QB_ASR>> LoadASRsByAttrSetSIDs(IEnumerable<string> attrSetSIDs, string divVal);
    }
}

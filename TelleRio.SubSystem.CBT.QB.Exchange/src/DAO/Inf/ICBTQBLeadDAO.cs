using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷库题库导引(CBT_QB_LEADS)，DAO接口
    /// </summary>
    public interface ICBTQBLeadDAO
    {
         /// 导入记录集
        int ImportLeadRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportLeadRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteLeadRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertLeads(IEnumerable<CBT_QB_LEAD> entities);
    }
}

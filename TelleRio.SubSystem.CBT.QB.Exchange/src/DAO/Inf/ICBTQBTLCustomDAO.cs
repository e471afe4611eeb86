using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 定制时限描述(CBT_QB_TL_CUSTOMS)，DAO接口
    /// </summary>
    public interface ICBTQBTLCustomDAO
    {
        /// 导入记录集
        int ImportTLCustomRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportTLCustomRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteTLCustomRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertTLCustoms(IEnumerable<CBT_QB_TL_CUSTOM> entities);
    }
}

using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 卷面页私有属性(CBT_QB_TL_PAGE_PRIVATES), DAO接口
    /// </summary>
    public interface ICBTQBTLPagePrivateDAO
    {
         /// 导入记录集
        int ImportTLPagePrivateRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportTLPagePrivateRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteTLPagePrivateRecordsByDivVal(string divVal);
        /// 插入卷面页私有化属性纪录
        int InsertTLPagePrivates(IEnumerable<CBT_QB_TL_PAGE_PRIVATE> entities);
    }
}

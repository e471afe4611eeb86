using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷库卷页视图，DAO接口
    /// </summary>
    public interface ICBTQBPageDAO
    {
         /// 导入记录集
        int ImportPageRecords(IDataReader dataReader);

        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPageRecordsByDivVal(string divVal);
   
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePageRecordsByDivVal(string divVal);

        /// 插入卷页实体
        int InsertPages(IEnumerable<CBT_QB_PAGE> entities);

        /// 按划分标识DIV_VAL，paperSID加载纸页实体
        List<CBT_QB_PAGE> LoadPagesByPaperSID(string paperSID, string divVal);
    }
}

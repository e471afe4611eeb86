using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷资源库试卷(CBT_QB_PAPERS)，DAO接口
    /// </summary>
    public interface ICBTQBPaperDAO
    {
        /// 导入记录集
        int ImportPaperRecords(IDataReader dataReader);

        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPaperRecordsByDivVal(string divVal);

        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPaperRecordsBySID(string paperSID, string divVal);

        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePaperRecordsByDivVal(string divVal);

        /// 插入纸卷实体
        int InsertPapers(IEnumerable<CBT_QB_PAPER> entities);

        /// 按划分标识DIV_VAL，paperSID删纸页记录
        int DeletePaperBySID(string paperSID, string divVal);

        /// 按划分标识DIV_VAL，paperSID加载纸页实体
        CBT_QB_PAPER LoadPaperBySID(string paperSID, string divVal);
    }
}

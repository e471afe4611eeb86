using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷库卷资源依赖引用(CBT_QB_PAPER_RESOURCES)，DAO接口
    /// </summary>
    public interface ICBTQBPaperResourceDAO
    {
         /// 导入记录集
        int ImportPaperResourceRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPaperResourceRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePaperResourceRecordsByDivVal(string divVal);
        /// 插入卷资源实体
        int InsertPaperResources(IEnumerable<CBT_QB_PAPER_RESOURCE> entities);
        /// 按划分标识DIV_VAL，paperSID加载资源实体（纸面与题目关系），定位到咱们关心的指定一个的卷
        List<CBT_QB_PAPER_RESOURCE> LoadPaperResourcesByPaperSID(string paperSID, string divVal);
    }
}

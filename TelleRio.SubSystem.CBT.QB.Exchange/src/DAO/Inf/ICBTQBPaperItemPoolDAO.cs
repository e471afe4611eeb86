using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷库卷题库(CBT_QB_PAPER_ITEM_POOLS)，DAO接口
    /// </summary>
    public interface ICBTQBPaperItemPoolDAO
    {
         /// 导入记录集
        int ImportPaperItemPoolRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPaperItemPoolRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePaperItemPoolRecordsByDivVal(string divVal);
        /// 插入卷题集实体
        int InsertPaperItemPools(IEnumerable<CBT_QB_PAPER_ITEM_POOL> entities);
        /// 按划分标识DIV_VAL，paperSID加载卷组实体（纸面与题目关系），定位到咱们关心的指定一个的卷
        List<CBT_QB_PAPER_ITEM_POOL> LoadPaperItemPoolsByPaperSID(string paperSID, string divVal);
    }
}

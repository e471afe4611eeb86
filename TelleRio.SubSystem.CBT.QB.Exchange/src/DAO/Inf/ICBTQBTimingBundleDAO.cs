/*
 * Declares import, export, delete and insert of CBT_QB_TIMING_BUNDLE data by DIV_VAL partition,
 * plus a load scoped to one paper.
 */
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// LoadTimingBundlesByPaperSID takes paperSID before divVal and returns a flat list. The
    /// reader-based export, by contrast, filters by divVal alone.
    /// </summary>
    public interface ICBTQBTimingBundleDAO
    {
         /// 导入记录集
        int ImportTimingBundleRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportTimingBundleRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteTimingBundleRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertTimingBundles(IEnumerable<CBT_QB_TIMING_BUNDLE> entities);
        /// 按划分标识DIV_VAL，paperSID加载定制块实体（纸面与题目关系），定位到咱们关心的指定一个的卷
        List<CBT_QB_TIMING_BUNDLE> LoadTimingBundlesByPaperSID(string paperSID, string divVal);
    }
}

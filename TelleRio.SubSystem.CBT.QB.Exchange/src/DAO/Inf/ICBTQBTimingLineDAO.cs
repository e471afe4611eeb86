/*
 * Declares import, export, delete and insert of CBT_QB_TIMING_LINE data, scoped by DIV_VAL.
 */
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// It declares no load method, so reading goes only through the IDataReader export.
    /// </summary>
    public interface ICBTQBTimingLineDAO
    {
         /// 导入记录集
        int ImportTimingLineRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportTimingLineRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteTimingLineRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertTimingLines(IEnumerable<CBT_QB_TIMING_LINE> entities);
    }
}

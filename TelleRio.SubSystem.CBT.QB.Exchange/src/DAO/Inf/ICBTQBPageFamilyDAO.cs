/*
 * Declares import, export, delete and insert operations for CBT_QB_PAGE_FAMILY data, each scoped
 * by a DIV_VAL string.
 */
using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// LoadPageFamilys takes only divVal, with no paper or SID filter, and returns the entities in
    /// a dictionary keyed by string.
    /// </summary>
    public interface ICBTQBPageFamilyDAO
    {
         /// 导入记录集
        int ImportPageFamilyRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPageFamilyRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePageFamilyRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertPageFamilys(IEnumerable<CBT_QB_PAGE_FAMILY> entities);
        /// 加载实体
        Dictionary<string, CBT_QB_PAGE_FAMILY> LoadPageFamilys(string divVal);
    }
}

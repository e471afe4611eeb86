using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 试卷播放唱片（CBT_QB_PR_PLAYS），DAO接口
    /// </summary>
    public interface ICBTQBPRPlayDAO
    {
         /// 导入记录集
        int ImportPRPlayRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPRPlayRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePRPlayRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertPRPlays(IEnumerable<CBT_QB_PR_PLAY> entities);
    }
}

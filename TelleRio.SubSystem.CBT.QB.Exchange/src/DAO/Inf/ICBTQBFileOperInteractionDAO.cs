using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 文本编辑交互">FileOperDir(CBT_QB_FILEOPER_INTERACTIONS)，DAO接口
    /// </summary>
    public interface ICBTQBFileOperInteractionDAO
    {
         /// 导入记录集
        int ImportFileOperInteractionRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportFileOperInteractionRecordsByDivVal(string divVal);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportFileOperInteractionRecordsByItemSIDs(string divVal,IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeleteFileOperInteractionRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertFileOperInteractions(IEnumerable<CBT_QB_FILEOPER_INTERACTION> entities);
        /// 按题号Sids，按划分标识DIV_VAL加载实体
        Dictionary<string,Dictionary<string,Dictionary<string,CBT_QB_FILEOPER_INTERACTION>>> LoadFileOperInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal);
    }
}

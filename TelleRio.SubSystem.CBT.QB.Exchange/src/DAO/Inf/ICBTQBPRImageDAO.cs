using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 试卷资源包图像（CBT_QB_PR_IMAGES），DAO接口
    /// </summary>
    public interface ICBTQBPRImageDAO
    {
         /// 导入记录集
        int ImportPRImageRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPRImageRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePRImageRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertPRImages(IEnumerable<CBT_QB_PR_IMAGE> entities);
    }
}

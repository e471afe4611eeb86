using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 试卷播放唱片音频（CBT_QB_PR_PLAY_AUDIOS），DAO接口
    /// </summary>
    public interface ICBTQBPRPlayAudioDAO
    {
         /// 导入记录集
        int ImportPRPlayAudioRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPRPlayAudioRecordsByDivVal(string divVal);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePRPlayAudioRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertPRPlayAudios(IEnumerable<CBT_QB_PR_PLAY_AUDIO> entities);
    }
}

using System.Collections.Generic;
using System.Data;

using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf
{
    /// <summary>
    /// 题卷库池题目引用(CBT_QB_POOL_ITEM_REFERS)，DAO接口
    /// </summary>
    public interface ICBTQBPoolItemReferDAO
    {
         /// 导入记录集
        int ImportPoolItemReferRecords(IDataReader dataReader);
        /// 按记录阅读器对象，题卷资源库ID（在XML文档中根节点xcriRepository元素值）读数据
        IDataReader ExportPoolItemReferRecordsByDivVal(string divVal);
        /// 按记录阅读器对象，题目ID读数据
        IDataReader ExportPoolItemReferRecordsByItemSIDs(string divVal,IEnumerable<string> itemSIDs);
        /// 按划分标识DIV_VAL，题卷资源库ID（在XML文档中根节点xcriRepository元素值）删数据
        int DeletePoolItemReferRecordsByDivVal(string divVal);
        /// 插入题型实体
        int InsertPoolItemRefers(IEnumerable<CBT_QB_POOL_ITEM_REFER> entities);
        /// 按划分标识DIV_VAL，paperSID加载题目实体（纸面与题目关系），定位到咱们关心的指定一个的卷
        Dictionary<string,List<CBT_QB_POOL_ITEM_REFER>> LoadPoolItemRefersByPaperSID(string paperSID, string divVal);
        /// 按划分标识DIV_VAL，paperSID加载题目Sids（纸面与题目关系），定位到咱们关心的指定一个的卷
        List<string> LoadItemSIDsByPaperSID(string paperSID, string divVal);
    }
}

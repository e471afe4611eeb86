/*
 * The outcome of extracting a paper: the drawn item sets and the per-section item group pick
 * result, plus a nested ExtInfo holding an interaction count. GetItemPool builds a new ItemPool
 * over the item sets on each call.
 */
using System;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Extract;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
    /// <summary>
    /// 试卷抽取结果：抽到的题项集合与每节抽到的题项组序号。
    /// </summary>
    public class TRPaperExtractResult
    {
        /// <summary>
        /// 与抽取结果一起保存的附加信息。
        /// </summary>
        public class ExtInfo
        {
            public Int32 InteractionCount;
        }

        /// <summary>
        /// 抽取结果在键值表中的键：评估SID与试卷SID。
        /// </summary>
        public static String FormatKey(String assessmentSID, String paperSID)
        {
            // For example, assessment A1 and paper P1 give TRPaperExtractResult_A1_P1.
            // String.Format writes a null SID as empty text.
            return String.Format("TRPaperExtractResult_{0}_{1}", assessmentSID, paperSID);
        }

        public TRPaperExtractResult(ItemSetList itemSets, PartitionItemGroupPickResult pigPickResult)
        {
            ItemSets = itemSets;
            PIGPickResult = pigPickResult;
        }

        public ItemSetList ItemSets { get; protected set; }

        public PartitionItemGroupPickResult PIGPickResult { get; protected set; }

        public ItemPool GetItemPool()
        {
            return new ItemPool(ItemSets);
        }
    }
}

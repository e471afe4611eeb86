/*
 * Records the outcome of picking item groups as a map from each partition owner's SID to the index
 * of the chosen item group. It also gives a small value type for the binding sequence that makes
 * sections pick the same index.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Extract
{
    /// <summary>
    /// 抽卷结果：每个分卷（以其标识为键）选中的题组序号（从0起）。
    /// </summary>
    public class PartitionItemGroupPickResult : Dictionary<string, int>
    {
        public void AddEntry(string ownerSID, int pickIndex)
        {
            // Uses Dictionary.Add, so a second pick for the same owner throws ArgumentException
            // and a null SID throws ArgumentNullException.
            this.Add(ownerSID, pickIndex);
        }

        public int GetPIGPickIndex(string ownerSID)
        {
            // Throws KeyNotFoundException when no pick was recorded for the owner.
            return this[ownerSID];
        }
    }

    /// <summary>
    /// 节的题组绑定序号：序号相同的节抽取同一序号的题组；0 表示不绑定。
    /// </summary>
    public class SectionPartitionItemGroupBindingSeq
    {
        public SectionPartitionItemGroupBindingSeq() { }

        public static SectionPartitionItemGroupBindingSeq Make(int value)
        {
            // Factory with no range check: any int, negatives included, is stored as given.
            return new SectionPartitionItemGroupBindingSeq() { Value = value };
        }

        public int Value { get; set; }
    }
}

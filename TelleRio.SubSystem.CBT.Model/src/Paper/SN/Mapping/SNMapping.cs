/*
 * Attaches SN texts and a display order to an item element path. The level of the SN follows from
 * which parts of the path are null. SNMappingList finds a mapping by path, sorts by SortSeq, and
 * splits the mappings by level. Each of these returns a new list and leaves the source unchanged.
 * PaperSNMapping holds one paper's list as given.
 */
using System.Collections.Generic;
using System.Linq;

using TelleRio.Biz.Model.Item.Element;

namespace TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping
{
    /// <summary>
    /// SN替代映射：题目、小题或交互的元素路径，及其导航文字、显示文字和显示顺序。
    /// </summary>
    /// <remarks>
    /// 路径只有题目时是题目SN，到小题时是小题SN，到交互时是交互SN。
    /// </remarks>
    public class SNMapping : ISNMapping
    {
        /// <summary>
        /// The shorter constructor stores int.MinValue as the interaction sequence, the marker used
        /// for mappings that carry no interaction sequence.
        /// </summary>
        public SNMapping(ItemElementPath itemElementPath, string snNavText, string snDisplayText, int sortSeq)
            : this(itemElementPath, int.MinValue, snNavText, snDisplayText, sortSeq)
        {
        }

        public SNMapping(ItemElementPath itemElementPath, int interactionSeq, string snNavText, string snDisplayText, int sortSeq)
        {
            this.ItemElementPath = itemElementPath;
            this.InteractionSeq = interactionSeq;
            this.SNNavText = snNavText;
            this.SNDisplayText = snDisplayText;
            this.SortSeq = sortSeq;
        }

        public ItemElementPath ItemElementPath { get; set; }

        /// <summary>
        /// 交互序号；不是交互SN时为 int.MinValue。
        /// </summary>
        public int InteractionSeq { get; set; }

        public string SNNavText { get; set; }

        public string SNDisplayText { get; set; }

        public int SortSeq { get; set; }

        /// <summary>
        /// The three checks classify a path as follows: (I1, null, null) is an item SN and (I1, S1,
        /// null) is a sub-item SN. (I1, S1, X1) and (I1, null, X1) are both interaction SNs,
        /// because IsInteractionSN looks only at the interaction part.
        /// </summary>
        public bool IsItemSN()
        {
            return this.ItemElementPath.SubItem == null && this.ItemElementPath.Interaction == null;
        }

        public bool IsSubItemSN()
        {
            return this.ItemElementPath.SubItem != null && this.ItemElementPath.Interaction == null;
        }

        public bool IsInteractionSN()
        {
            return this.ItemElementPath.Interaction != null;
        }

        /// <summary>
        /// These getters expose the path parts and texts through ISNMapping, which lets table
        /// builders read a mapping without knowing the concrete type.
        /// </summary>
        public string GetItemSID()
        {
            return this.ItemElementPath.Item;
        }

        public string GetSubItemSID()
        {
            return this.ItemElementPath.SubItem;
        }

        public string GetInteractionSID()
        {
            return this.ItemElementPath.Interaction;
        }

        public int GetInteractionSeq()
        {
            return this.InteractionSeq;
        }

        public string GetSNDisplayText()
        {
            return this.SNDisplayText;
        }
    }

    /// <summary>
    /// 表示SN替代映射列表的类，此类是一个集合类。
    /// </summary>
    public class SNMappingList : List<SNMapping>, ISNMappingCollection
    {
        public SNMappingList() : base() { }

        public SNMappingList(IEnumerable<SNMapping> collection) : base(collection) { }

        /// <summary>
        /// 按元素路径找第一个映射；没有时返回空值。
        /// </summary>
        public SNMapping GetSNMappingByPath(ItemElementPath itemElementPath)
        {
            // Path equality goes through object.Equals, so a null argument matches only a mapping
            // whose path is also null.
            return this.Find((mapping) => object.Equals(mapping.ItemElementPath, itemElementPath));
        }

        /// <summary>
        /// 按显示顺序排序（顺序相同者保持原来的先后）。
        /// </summary>
        public ISNMappingCollection OrderBySortSeq()
        {
            // The sort result is copied into a new SNMappingList, so the current list keeps its
            // order; equal keys keep their relative order because OrderBy is stable.
            return new SNMappingList(this.OrderBy((mapping) => mapping.SortSeq));
        }

        public ISNMappingCollection GetItemSNMappings()
        {
            // FindAll copies the matching mappings, and the copy is wrapped in a new list; a list
            // with no matches yields an empty collection, never null.
            return new SNMappingList(this.FindAll((mapping) => mapping.IsItemSN()));
        }

        public ISNMappingCollection GetSubItemSNMappings()
        {
            return new SNMappingList(this.FindAll((mapping) => mapping.IsSubItemSN()));
        }

        public ISNMappingCollection GetInteractionSNMappings()
        {
            return new SNMappingList(this.FindAll((mapping) => mapping.IsInteractionSN()));
        }
    }

    /// <summary>
    /// 试卷的SN替代映射。
    /// </summary>
    public class PaperSNMapping
    {
        public PaperSNMapping(SNMappingList snMappings)
        {
            this.SNMappings = snMappings;
        }

        public SNMappingList SNMappings { get; set; }
    }
}

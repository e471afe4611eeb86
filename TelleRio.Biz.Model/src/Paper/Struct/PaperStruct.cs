/*
 * Models the root of the paper tree: sections hang directly under it and may nest further
 * sections, and item slots sit under sections. Whole-tree queries go through GetAllSectionStructs,
 * which collects sections in pre-order, so item slot listing, group retention and item lookup all
 * follow that same order. RetainPartitionItemGroups narrows each section's item groups using a
 * pick result keyed by section SID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct
{
    /// <summary>
    /// 试卷结构：根节点，子结构为节（节下可再有节或题结构），题目取自题池。
    /// </summary>
    public class PaperStruct : PaperStructurePartitionBase
    {
        public PaperStruct(string sid, string name, ItemPool itemPool)
            : base(sid, name, null)
        {
            this.ItemPool = itemPool;
        }

        public ItemPool ItemPool { get; protected set; }

        /// <summary>
        /// 节是否乱序
        /// </summary>
        public bool SectionsShuffled { get; set; }

        public void AddSectionStruct(SectionStruct sectionStruct)
        {
            this.AddChildStruct(sectionStruct);
        }

        /// <summary>
        /// 直接下级的节
        /// </summary>
        public ISectionStructCollection GetSectionStructs()
        {
            // Wraps only the direct children that are sections in a new list, so adding to the
            // result does not change the tree.
            return new SectionStructList(this.GetChildStructs().OfType<SectionStruct>());
        }

        /// <summary>
        /// 全部节（含嵌套的节，先序）
        /// </summary>
        public SectionStructList GetAllSectionStructs()
        {
            SectionStructList result = new SectionStructList();
            // E.g. sections A (containing A1) and B give A, A1, B, because each section is added
            // before its own nested sections.
            AppendSectionStructs(this, result);
            return result;
        }

        private static void AppendSectionStructs(PaperStructurePartitionBase owner, SectionStructList result)
        {
            foreach (SectionStruct sectionStruct in owner.GetChildStructs().OfType<SectionStruct>())
            {
                result.Add(sectionStruct);
                AppendSectionStructs(sectionStruct, result);
            }
        }

        /// <summary>
        /// 全部题结构（按节的先序）
        /// </summary>
        public List<ItemStruct> GetAllItemStructs()
        {
            List<ItemStruct> result = new List<ItemStruct>();
            foreach (SectionStruct sectionStruct in this.GetAllSectionStructs())
            {
                // Only item slots that are direct children of a section are collected; any
                // non-section children of the paper itself are skipped.
                result.AddRange(sectionStruct.GetItemStructs());
            }
            return result;
        }

        /// <summary>
        /// 移除并返回直接下级的节
        /// </summary>
        public ISectionStructCollection RemoveSectionStructs()
        {
            // Only direct section children are detached; nested sections stay under the sections
            // that were removed.
            return new SectionStructList(this.RemoveChildStructs(child => child is SectionStruct).Cast<SectionStruct>());
        }

        /// <summary>
        /// 按抽卷结果，每个节只保留选中的题组。
        /// </summary>
        public void RetainPartitionItemGroups(PartitionItemGroupPickResult pickResult)
        {
            foreach (SectionStruct sectionStruct in this.GetAllSectionStructs())
            {
                int pickIndex;
                // Sections that have no entry in the pick result keep all their groups.
                if (pickResult.TryGetValue(sectionStruct.SID, out pickIndex))
                {
                    sectionStruct.PartitionItemGroupSet.RetainPartitionItemGroupByIndex(pickIndex);
                }
            }
        }

        /// <summary>
        /// 查找题目所在的节、在节中的题结构序号（从0起）和题组序号（从0起）。
        /// </summary>
        public bool GetItemPlaceByItem(string itemSID, out SectionStruct sectionStruct, out int indexOfSection, out int pigSeq)
        {
            // The search goes by section (pre-order), then item group, then item slot, and the
            // first hit wins. E.g. an item found in the second group at the third slot gives
            // pigSeq 1 and indexOfSection 2, counted in the order the section's slot collection
            // enumerates.
            foreach (SectionStruct section in this.GetAllSectionStructs())
            {
                IItemStructCollection itemStructs = section.GetItemStructs();
                int pigIndex = 0;
                foreach (var pig in section.PartitionItemGroupSet)
                {
                    int itemIndex = 0;
                    foreach (ItemStruct itemStruct in itemStructs)
                    {
                        // A slot with no set in this group is still counted by itemIndex, so the
                        // index stays the slot's position in the section.
                        IItemSet itemSet = itemStruct.ExtactItemSet(pig);
                        if (itemSet != null && itemSet.ExistsItemByItemSID(itemSID))
                        {
                            sectionStruct = section;
                            indexOfSection = itemIndex;
                            pigSeq = pigIndex;
                            return true;
                        }
                        itemIndex++;
                    }
                    pigIndex++;
                }
            }
            // Out parameters must be assigned on every path, so the not-found case sets them
            // before returning false.
            sectionStruct = null;
            indexOfSection = Index.Empty;
            pigSeq = Index.Empty;
            return false;
        }
    }
}

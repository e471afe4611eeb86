/*
 * Models a section node that owns its item slots and its item groups. Item slots find their items
 * by asking the section, through GetPartitionItemGroupSet, for its default item group. Slot
 * collections are rebuilt from the child list on every call, so callers get snapshots.
 * ExtractPartitionSeq supplies the binding name that links sections when groups are drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Struct.Item;

namespace TelleRio.Biz.Model.Paper.Struct.Section
{
    /// <summary>
    /// 节结构：子结构为题结构（或下级节），并持有本节的题组集合。
    /// </summary>
    public class SectionStruct : ItemStructContainerBase
    {
        public SectionStruct(string sid, string name, PaperStructurePartitionBase parent, PartitionItemGroupSet partitionItemGroupSet)
            : base(sid, name, parent)
        {
            this.PartitionItemGroupSet = partitionItemGroupSet;
            // Each section gets its own binding sequence object rather than sharing one.
            this.ExtractPartitionSeq = new SectionPartitionItemGroupBindingSeq();
        }

        /// <summary>
        /// 本节的题组集合
        /// </summary>
        public PartitionItemGroupSet PartitionItemGroupSet { get; set; }

        /// <summary>
        /// 节位置是否固定（不参与乱序）
        /// </summary>
        public bool PositionFixed { get; set; }

        /// <summary>
        /// 节内题目是否乱序
        /// </summary>
        public bool ItemsShuffled { get; set; }

        /// <summary>
        /// 抽取题组时的绑定序号
        /// </summary>
        public SectionPartitionItemGroupBindingSeq ExtractPartitionSeq { get; set; }

        /// <summary>
        /// 题组绑定名：绑定序号相同的节抽取同一序号的题组；序号为0时没有绑定名（null）。
        /// </summary>
        public string GetPIGBindingName()
        {
            // E.g. a value of 2 yields "2"; a null ExtractPartitionSeq is treated like the value
            // 0.
            return this.ExtractPartitionSeq == null || this.ExtractPartitionSeq.Value == 0 ? null : this.ExtractPartitionSeq.Value.ToString();
        }

        public void AddItemStruct(ItemStruct itemStruct)
        {
            this.AddChildStruct(itemStruct);
        }

        public IItemStructCollection GetItemStructs()
        {
            ItemStructDictionary itemStructs = new ItemStructDictionary();
            foreach (ItemStruct itemStruct in this.GetChildStructs().OfType<ItemStruct>())
            {
                itemStructs.AddItemStruct(itemStruct);
            }
            return itemStructs;
        }

        public bool ExistsItemStruct(ItemStruct itemStruct)
        {
            // Builds the full slot collection on each call before testing membership.
            return this.GetItemStructs().ContainsItemStruct(itemStruct);
        }

        /// <summary>
        /// 移除并返回本节的题结构
        /// </summary>
        public IItemStructCollection RemoveItemStructs()
        {
            ItemStructDictionary itemStructs = new ItemStructDictionary();
            // Only direct item slots are detached; nested sections stay as children.
            foreach (ItemStruct itemStruct in this.RemoveChildStructs(child => child is ItemStruct))
            {
                itemStructs.AddItemStruct(itemStruct);
            }
            return itemStructs;
        }

        /// <summary>
        /// 本节题结构（按默认题组）对应的题目
        /// </summary>
        public ItemList GetItems()
        {
            ItemList items = new ItemList();
            foreach (ItemStruct itemStruct in this.GetItemStructs())
            {
                // GetItem throws when a slot has no item, so one such slot makes the whole call
                // throw and no partial list is returned.
                items.Add(itemStruct.GetItem());
            }
            return items;
        }

        public override IPartitionItemCollection GetChildPartitionItems()
        {
            // Lists direct item slots only, not slots inside nested sections.
            return new PartitionItemList(this.GetChildStructs().OfType<ItemStruct>());
        }

        public override IPartitionItemGroupSet GetPartitionItemGroupSet()
        {
            // ItemStruct.GetItem reads the default group through this override.
            return this.PartitionItemGroupSet;
        }
    }
}

/*
 * Represents one item slot under a section-like container. To get its item, it asks the parent
 * container for its default item group, takes the item set keyed by this slot's SID, and lets
 * ItemSetSelector choose one item from it.
 */
using System;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Partition;

namespace TelleRio.Biz.Model.Paper.Struct.Item
{
    /// <summary>
    /// 题结构：节中的一个题位（分卷项），题目由所在节的题组给出的题目集合经选题器选出。
    /// </summary>
    public class ItemStruct : PaperStructurePartitionBase, IPartitionItem
    {
        public ItemStruct(string sid, string name, ItemStructContainerBase parent)
            : base(sid, name, parent)
        {
            // RandItemSetSelector is only the default; assigning ItemSetSelector changes how
            // GetItem picks from the set.
            this.ItemSetSelector = new RandItemSetSelector();
        }

        /// <summary>
        /// 选题器
        /// </summary>
        public IItemSetSelector ItemSetSelector { get; set; }

        /// <summary>
        /// 题位置是否固定（不参与乱序）
        /// </summary>
        public bool PositionFixed { get; set; }

        public string GetPartitionItemSID() { return this.SID; }

        /// <summary>
        /// 按指定题组取本题位的题目集合；题组中没有本题位时返回 null。
        /// </summary>
        public IItemSet ExtactItemSet(IPartitionItemGroup partitionItemGroup)
        {
            return partitionItemGroup.GetItemSetByPartitionItemSID(this.GetPartitionItemSID());
        }

        /// <summary>
        /// 按所在节的默认题组选出题目；没有题目时抛出 ItemStructGetItemNullException。
        /// </summary>
        public Biz.Model.Item.Item GetItem()
        {
            // The constructor takes an ItemStructContainerBase parent and Parent has only a
            // protected setter, so this cast holds unless a derived class reassigns Parent.
            ItemStructContainerBase container = (ItemStructContainerBase)this.Parent;
            IItemSet itemSet = this.ExtactItemSet(container.GetPartitionItemGroupSet().GetDefaultPartitionItemGroup());
            // A missing item set and a selector returning null both lead to the exception below.
            Biz.Model.Item.Item item = itemSet == null ? null : this.ItemSetSelector.SelectItem(itemSet);
            if (item == null)
            {
                throw ItemStructGetItemNullException.Raise();
            }
            return item;
        }

        public string GetItemSID()
        {
            // Runs the selection again on every call rather than reusing an earlier GetItem
            // result.
            return this.GetItem().SID;
        }
    }
}

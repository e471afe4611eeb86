/*
 * Item set whose items are added explicitly and held in a private ItemList. Fullness and fill
 * ratio compare the current count with MaxItemCount. Every copy method starts from
 * CopyWithNoneItems, which builds an empty set with the same SID, name and limits, and then adds
 * either all items or the items named by SID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item.Set;

namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 静态题目集：题目在组卷时已确定，题目数量限定在 [MinItemCount, MaxItemCount] 之间。
    /// </summary>
    public class StaticItemSet : ItemSetBase
    {
        /// <summary>
        /// Private, so items enter only through AddItem or the copy methods.
        /// </summary>
        private ItemList items = new ItemList();

        public StaticItemSet(string sid, string name, int minItemCount, int maxItemCount)
        {
            this.SID = sid;
            this.Name = name;
            this.MinItemCount = minItemCount;
            this.MaxItemCount = maxItemCount;
        }

        public string SID { get; set; }
        public string Name { get; set; }
        public int MinItemCount { get; set; }
        public int MaxItemCount { get; set; }

        public override string GetSID() { return this.SID; }
        public override string GetName() { return this.Name; }

        public void AddItem(Biz.Model.Item.Item item)
        {
            // Adds without checking MaxItemCount or duplicates.
            this.items.Add(item);
        }

        public override bool IsFull()
        {
            // The >= test means a set holding more than MaxItemCount items still counts as full,
            // and a set with MaxItemCount 0 is full even when empty.
            return this.items.Count >= this.MaxItemCount;
        }

        public override float GetFilledPercent()
        {
            // Count divided by MaxItemCount, for example 3 of 4 gives 0.75; a MaxItemCount of 0
            // returns 1 instead of dividing by zero.
            return this.MaxItemCount == 0 ? 1f : (float)this.items.Count / this.MaxItemCount;
        }

        public override IItemSet CopyWithNoneItems()
        {
            return new StaticItemSet(this.SID, this.Name, this.MinItemCount, this.MaxItemCount);
        }

        public override IItemSet CopyWithAllItems()
        {
            StaticItemSet copy = (StaticItemSet)this.CopyWithNoneItems();
            // Items are added after construction because the constructor takes none.
            copy.items.AddRange(this.items);
            return copy;
        }

        public override IItemSet CopyWithItemSIDs(params string[] itemSIDs)
        {
            StaticItemSet copy = (StaticItemSet)this.CopyWithNoneItems();
            foreach (string itemSID in itemSIDs)
            {
                var item = this.GetItemByItemSID(itemSID);
                // An unknown SID throws ArgumentException with that SID as the message. The copy
                // follows the order of itemSIDs, and a repeated SID adds its item twice.
                if (item == null) { throw new ArgumentException(itemSID); }
                copy.items.Add(item);
            }
            return copy;
        }

        public override IEnumerable<Biz.Model.Item.Item> EnumItems()
        {
            return this.items;
        }

        public override int GetItemCount()
        {
            return this.items.Count;
        }

        public override Biz.Model.Item.Item GetItemByIndex(int index)
        {
            // An index out of range throws ArgumentOutOfRangeException from the list indexer.
            return this.items[index];
        }
    }
}

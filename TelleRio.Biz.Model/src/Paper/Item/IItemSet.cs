/*
 * Declares an item set: a group of items that reports whether it is empty or full and how full it
 * is. A set can copy itself with no items, with all items or with chosen items. IItemSetCollection
 * groups item sets by SID, and ItemSetList is a plain list implementation of it.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Item
{
    /// <summary>
    /// 题目集合接口
    /// </summary>
    public interface IItemSet
    {
        string GetSID();
        string GetName();

        bool IsEmpty();
        bool IsFull();
        float GetFilledPercent();

        bool ContainItem(Biz.Model.Item.Item obj);

        IItemSet CopyWithNoneItems();
        IItemSet CopyWithAllItems();
        /// <summary>
        /// Copy holding only the items with the given SIDs.
        /// </summary>
        IItemSet CopyWithItemSIDs(params string[] itemSIDs);

        IEnumerable<Biz.Model.Item.Item> EnumItems();
        int GetItemCount();
        Biz.Model.Item.Item GetItemByIndex(int index);
        Biz.Model.Item.Item GetItemByItemSID(string itemSID);
        bool ExistsItemByItemSID(string itemSID);
    }

    /// <summary>
    /// 题目集合的集合（题池）接口
    /// </summary>
    public interface IItemSetCollection
    {
        IEnumerable<IItemSet> EnumItemSets();
        IItemSet GetItemSetBySID(string itemSetSID);
    }

    /// <summary>
    /// 题目集合列表
    /// </summary>
    public class ItemSetList : List<IItemSet>, IItemSetCollection
    {
        public ItemSetList() { }

        public ItemSetList(IEnumerable<IItemSet> collection) : base(collection) { }

        /// <summary>
        /// Returns the list itself rather than a copy, so later changes to the list show through to
        /// callers.
        /// </summary>
        public IEnumerable<IItemSet> EnumItemSets()
        {
            return this;
        }

        public IItemSet GetItemSetBySID(string itemSetSID)
        {
            // Returns the first set whose SID equals itemSetSID under ordinal, case-sensitive
            // comparison, or null when none does.
            return this.Find(itemSet => string.Equals(itemSet.GetSID(), itemSetSID));
        }
    }
}

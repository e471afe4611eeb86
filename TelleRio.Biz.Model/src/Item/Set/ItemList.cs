/*
 * Holds Items in insertion order and answers the IItemCollection queries by scanning the list. It
 * also gathers the SIDs of all Items in list order and sums the interaction counts across every
 * SubItem of every Item. SID lookup, used by both GetItemBySID and RemoveItemBySID, goes through
 * Identifier.EqualSID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item.Set
{
    /// <summary>
    /// Item列表
    /// </summary>
    public class ItemList : List<Item>, IItemCollection 
    {
        #region 构造函数 /////////////////////////////////////////
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemList() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="collection">集合</param>
        public ItemList(IEnumerable<Item> collection) : base(collection) 
        {
        }

        #endregion ////////////////////////////////////////////////

        
        /// <summary>
        /// 按Code升序枚举Item
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Item> OrderByCodeASC()
        {
            // The sort is deferred and stable, so Items with equal Code keep their list order and
            // later changes to the list show up when the result is enumerated.
            return this.OrderBy(i => {
                return i.Code;
            });
        }

        #region IItemCollection 成员

        public bool ContainsItem(Item obj)
        {
            // Compares SIDs with string Equals rather than Identifier.EqualSID, so this check and
            // GetItemBySID may disagree on what counts as a match.
            return Exists(item => item.SID.Equals(obj.SID));
        }

        public IEnumerable<Item> EnumItems()
        {
            return this;
        }

        public int GetItemCount()
        {
            return Count;
        }

        public Item GetItemByIndex(int index)
        { 
            // Throws ArgumentOutOfRangeException when index is negative or not below Count.
            return this[index];
        }

        /// <summary>
        /// 按SID寻找Item类
        /// </summary>
        /// <param name="itemSID"></param>
        /// <returns></returns>
        public Item GetItemBySID(string itemSID)
        {
            // Returns the first Item whose SID matches, or null when none does.
            return this.Find(item => Identifier.EqualSID(item.SID, itemSID));
        }

        /// <summary>
        /// 删除Item根据SID
        /// </summary>
        /// <param name="itemSID"></param>
        /// <returns></returns>
        public Item RemoveItemBySID(string itemSID)
        {
            Item item = GetItemBySID(itemSID);
            // When the SID is not found, item is null; Remove then finds no null entry, the list
            // stays unchanged and null is returned.
            Remove(item);
            return item;
        }

        public bool IsEmpty()
        {
            return Count == 0;
        }
        #endregion


        public TelleRio.Infrastructure.DataType.IdentifierList GetItemSIDs()
        {
            TelleRio.Infrastructure.DataType.IdentifierList sids = new Infrastructure.DataType.IdentifierList();
            foreach (Item item in this)
            {
                sids.Add(item.SID);
            }

            return sids;
        }




        public int GetInteractionCount()
        {
            int count = 0;
            foreach (Item item in this)
            {
                foreach (SubItem subItem in item.SubItems)
                {
                    // Example: two Items, one with SubItems holding 2 and 3 interactions and one
                    // with a single SubItem holding 1, give a total of 6.
                    count += subItem.Interactions.Count;
                }
            }

            return count;
        }
    }
}

/*
 * Keeps Items in a dictionary keyed by each Item's SID and answers the IItemCollection queries
 * through that key. Lookups, containment and counting all go through the SID key rather than
 * scanning the Items.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Item.Set
{
    /// <summary>
    /// Item字典
    /// </summary>
    public class ItemDictionary : Dictionary<string, Item>, IItemCollection
    {
        #region 构造函数 /////////////////////////////////////////
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public ItemDictionary()
        {
        }

        #endregion ////////////////////////////////////////////////

        #region 公开函数 //////////////////////////////////////////
        /// <summary>
        /// 添加Item所对应的条目到字典中。 条目的键被设置为Item的SID。条目的值被设置为Item。
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(Item item)
        {
            // The SID becomes the key, so adding a second Item with an SID already present throws
            // ArgumentException, and a null SID throws ArgumentNullException.
            Add(item.SID, item);
        }
        #endregion ////////////////////////////////////////////////


        #region IItemCollection 成员

        public bool ContainsItem(Item obj)
        {
            // Membership is decided by SID alone, so a different Item object with the same SID
            // counts as contained.
            return ContainsKey(obj.SID);
        }

        public IEnumerable<Item> EnumItems()
        {
            return this.Values;
        }

        public int GetItemCount()
        {
            return Count;
        }

        public Item GetItemBySID(string itemSID)
        {
            // Returns null instead of throwing when no entry has this SID.
            return ContainsKey(itemSID) ? this[itemSID] : null;
        }

        public bool IsEmpty()
        {
            return Count == 0;
        }
        #endregion
    }
}

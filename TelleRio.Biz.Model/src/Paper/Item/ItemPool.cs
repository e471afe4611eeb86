/*
 * Keeps item sets in a dictionary keyed by each set's GetSID value, so a pool holds at most one
 * set per SID. Lookups, add and delete all go through that key, and the item queries flatten every
 * set's EnumItems into one list or one SID list. The ItemSets property is the XML-serialized form:
 * reading it copies the values into a new list, and writing it rebuilds the whole map.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Infrastructure.DataType;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace TelleRio.Biz.Model.Paper.Item
{
    public class ItemPool : TelleRio.Biz.Model.Item.Source.IItemSource, IItemSetCollection, IEnumerable<IItemSet>
    {
        /// <summary>
        /// Key is always the set's own GetSID value at the time it was added; changing a set's SID
        /// afterwards leaves it under the old key.
        /// </summary>
        private Dictionary<string, IItemSet> itemSetMap;

        // Constructors
        public ItemPool()
        {
            itemSetMap = new Dictionary<string, IItemSet>();
        }

        public ItemPool(IEnumerable<IItemSet> itemSets)
            : this()
        {
            foreach (IItemSet itemSet in itemSets)
            {
                // On duplicate SIDs the first set wins and later ones are only logged, so passing
                // sets with SIDs A, B, A keeps the first A and B.
                if (!ContainItemSet(itemSet))
                {
                    itemSetMap.Add(itemSet.GetSID(), itemSet);
                }
                else
                {
                    Debug.WriteLine(string.Format("重复ItemSet标识:[{0}]", itemSet.GetSID()));
                }
            }
            // Count() enumerates itemSets again and counts the input including skipped duplicates,
            // so the A, B, A example logs 3 while the pool holds 2.
            Debug.WriteLine(string.Format("ItemSet数量:{0}", itemSets.Count()));
        }

        // Methods 
        
        public ItemPool Copy()
        {
            ItemPool itemPool = new ItemPool();
            foreach (KeyValuePair<string, IItemSet> pair in itemSetMap)
            {
                // Keys are kept and each set is replaced by its CopyWithAllItems result, so
                // changes to the copy's sets do not reach this pool's sets.
                itemPool.itemSetMap.Add(pair.Key, pair.Value.CopyWithAllItems());
            }

            return itemPool;
        }

        public IEnumerable<IItemSet> EnumItemSets()
        {
            return itemSetMap.Values;
        }

        public IItemSet GetItemSetBySID(string itemSetSID)
        {
            // Returns null instead of throwing when the SID is absent.
            return itemSetMap.ContainsKey(itemSetSID) ? itemSetMap[itemSetSID] : null;
        }

        public bool ContainItemSet(IItemSet itemSet)
        {
            return itemSetMap.ContainsKey(itemSet.GetSID());
        }

        public void AddItemSet(IItemSet itemSet)
        {
            // Unlike the constructor, a duplicate SID here throws ArgumentException instead of
            // being skipped.
            if (ContainItemSet(itemSet)) { throw new System.ArgumentException(); }
            itemSetMap.Add(itemSet.GetSID(), itemSet);
        }

        public bool DeleteItemSet(string itemSetSID)
        {
            // Returns false when no set has that SID.
            return itemSetMap.Remove(itemSetSID);
        }

        public ItemList GetAllItems()
        {
            ItemList itemList = new ItemList();
            // Iterates the ItemSets snapshot and casts each set to ItemSetBase, so every set in
            // the pool must derive from ItemSetBase or the loop throws InvalidCastException.
            foreach (ItemSetBase itemSet in ItemSets)
            {
                itemList.AddRange(itemSet.EnumItems());
            }

            return itemList;
        }

        public IdentifierList GetAllItemSIDs()
        {
            IdentifierList sids = new IdentifierList();
            foreach (ItemSetBase itemSet in ItemSets)
            {
                foreach (Biz.Model.Item.Item item in itemSet.EnumItems())
                {
                    sids.Add(item.SID);
                }
            }

            return sids;
        }

        public Biz.Model.Item.Item GetItemBySID(string itemSID)
        {
            // Rebuilds the full item list on every call and then searches it.
            return GetAllItems().GetItemBySID(itemSID);
        }

        [XmlArray]
        public List<IItemSet> ItemSets
        {
            get
            {
                // Returns a new list on every read, so adding to or removing from it does not
                // change the pool.
                return new List<IItemSet>(itemSetMap.Values);
            }
            set
            {
                if (value!=null) 
                {
                    // The new map is built apart and assigned only after the loop, so a duplicate
                    // SID makes Dictionary.Add throw and leaves the old map in place.
                    Dictionary<string, IItemSet> newMap = new Dictionary<string, IItemSet>();
                    foreach (ItemSetBase isb in value)
                    {
                        newMap.Add(isb.GetSID(), isb);
                    }
                    itemSetMap = newMap;
                }
                else
                {
                    // Assigning null empties the pool rather than storing null.
                    itemSetMap = new Dictionary<string, IItemSet>();
                }
            }
        }

        #region IEnumerable<IItemSet> 成员

        public IEnumerator<IItemSet> GetEnumerator()
        {
            return itemSetMap.Values.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return itemSetMap.Values.GetEnumerator();
        }

        #endregion
    }
}

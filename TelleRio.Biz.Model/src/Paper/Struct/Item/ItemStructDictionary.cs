/*
 * Stores item structs in a dictionary keyed by SID. Index-based lookups required by the collection
 * base are answered by building a list of the keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Paper.Struct.Item.Set;

namespace TelleRio.Biz.Model.Paper.Struct.Item
{
    public class ItemStructDictionary : ItemStructCollectionBase
    {
        Dictionary<string, ItemStruct> sid_itemstruct_map = null;

        public ItemStructDictionary()
        {
            sid_itemstruct_map = new Dictionary<string, ItemStruct>();
        }

        #region ItemStructCollectionBase 成员

        public override void AddItemStruct(Biz.Model.Paper.Struct.Item.ItemStruct itemStruct)
        {
            // Dictionary.Add throws ArgumentException on a duplicate SID and ArgumentNullException
            // on a null SID.
            sid_itemstruct_map.Add(itemStruct.SID, itemStruct);
        }

        public override IEnumerable<ItemStruct> EnumItemStructs()
        {
            return sid_itemstruct_map.Values;
        }

        public override int GetItemStructCount()
        {
            return sid_itemstruct_map.Count;
        }

        public override IdentifierList GetItemStructSIDs()
        {
            // A new IdentifierList is built on each call. Its order is the dictionary's key
            // enumeration order.
            return new IdentifierList(sid_itemstruct_map.Keys);
        }

        public override int GetIndexByItemStructSID(string itemStructSID)
        {
            // All keys are copied on every call, so each lookup costs time proportional to the
            // count.
            return GetItemStructSIDs().IndexOf(itemStructSID);
        }

        public override ItemStruct GetItemStructBySID(string itemStructSID)
        {
            return sid_itemstruct_map.ContainsKey(itemStructSID) ? sid_itemstruct_map[itemStructSID] : null;
        }

        public override ItemStruct GetItemStructByIndex(int index)
        {
            // Index i means the i-th key in the dictionary's enumeration order. That struct is
            // then fetched by its SID.
            IdentifierList identifierList = GetItemStructSIDs();
            return GetItemStructBySID(identifierList[index]);
        }

        #endregion
    }
}

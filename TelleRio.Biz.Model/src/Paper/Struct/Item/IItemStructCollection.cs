/*
 * Ordered collection of item structures with lookup by SID or index and navigation between
 * neighbours. The navigation and first/last checks each have one overload taking the ItemStruct
 * and one taking its SID string, so callers that hold only an identifier need not resolve it
 * first. GetItemStructSIDs returns the identifiers as an IdentifierList, which pairs with
 * GetIndexByItemStructSID for positional work.
 */
using System;
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Struct.Item
{
    public interface IItemStructCollection : IEnumerable<ItemStruct>
    {
        Int32 GetItemStructCount();

        IdentifierList GetItemStructSIDs();

        Int32 GetIndexByItemStructSID(String itemStructSID);
        ItemStruct GetItemStructBySID(String itemStructSID);
        ItemStruct GetItemStructByIndex(Int32 index);

        ItemStruct GetNextItemStruct(ItemStruct itemStruct);
        ItemStruct GetNextItemStruct(String itemStructSID);

        ItemStruct GetPriorItemStruct(ItemStruct itemStruct);
        ItemStruct GetPriorItemStruct(String itemStructSID);

        Boolean IsFirstItemStruct(ItemStruct itemStruct);
        Boolean IsFirstItemStruct(String itemStructSID);

        Boolean IsLastItemStruct(ItemStruct itemStruct);
        Boolean IsLastItemStruct(String itemStructSID);

        IEnumerable<ItemStruct> EnumItemStructs();

        Boolean ContainsItemStruct(ItemStruct itemStruct);
        Boolean ContainsItemStruct(String itemStructSID);
    }
}

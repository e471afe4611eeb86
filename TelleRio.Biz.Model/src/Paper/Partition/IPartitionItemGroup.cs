/*
 * Contracts for named groups of partition items. A group maps each partition item SID to an item
 * set, and collections hold groups that can be reached by SID or by position.
 * IPartitionItemGroupSet extends a collection with removal and a designated default group.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Item;

namespace TelleRio.Biz.Model.Paper.Partition
{
    public interface IPartitionItemGroup
    {
        String GetPartitionItemGroupSID();
        String GetPartitionItemGroupName();

        IItemSet GetItemSetByPartitionItemSID(String partitionItemSID);

        Boolean EqualsPartitionItemGroupSID(String partitionItemGroupSID);
        Boolean ExistsItemByItemSID(String itemSID);
    }

    public interface IPartitionItemGroupCollection : IEnumerable<IPartitionItemGroup>
    {
        IPartitionItemGroupCollection NewPartitionItemGroups();
        void ClearPartitionItemGroups();

        Int32 GetPartitionItemGroupCount();
        IPartitionItemGroup GetPartitionItemGroupBySID(String partitionItemGroupSID);
        IPartitionItemGroup GetPartitionItemGroupByIndex(Int32 index);
        /// <summary>
        /// This index lookup by SID pairs with GetPartitionItemGroupByIndex, so callers can move
        /// between the two ways of addressing a group.
        /// </summary>
        Int32 GetPartitionItemGroupIndexBySID(String partitionItemGroupSID);

        void AddPartitionItemGroup(IPartitionItemGroup pig);

        IEnumerable<String> GetPartitionItemGroupSIDs();
    }

    public interface IPartitionItemGroupSet : IPartitionItemGroupCollection
    {
        IPartitionItemGroup GetDefaultPartitionItemGroup();
 
        Boolean RemovePartitionItemGroupBySID(String partitionItemGroupSID);
        Boolean RemovePartitionItemGroupByIndex(Int32 index);
    }
}

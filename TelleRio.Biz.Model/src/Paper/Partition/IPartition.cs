/*
 * Contracts for a tree of partitions identified by SID strings; IPartitionItemContainer is a
 * partition that also holds items and groups of them.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Partition
{
    public interface IPartition
    {
        String GetPartitionSID();

        IPartition GetParentPartition();
        IPartitionCollection GetChildPartitions();
    }

    public interface IPartitionItem
    {
        String GetPartitionItemSID();
    }

    public interface IPartitionItemContainer : IPartition
    {
        IPartitionItemCollection GetChildPartitionItems();
        IPartitionItemGroupSet GetPartitionItemGroupSet();
    }
}

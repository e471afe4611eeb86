/*
 * A partition within a paper's structure that adds a SID, a name and typed access to its parent
 * and child structure partitions.
 */
using System;
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Paper.Struct
{
    using TelleRio.Biz.Model.Paper.Partition;

    public interface IPaperStructurePartition : IPartition
    {
        String GetPaperStructurePartitionSID();
        String GetPaperStructurePartitionName();

        IPaperStructurePartition GetParentStructurePartition();
        List<IPaperStructurePartition> GetChildPaperStructurePartitions();
    }
}

/*
 * PartitionList is a plain List of IPartition that also satisfies the IPartitionCollection
 * interface, so callers can pass it wherever that collection type is expected.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Partition
{
    public interface IPartitionCollection : IEnumerable<IPartition> { } ;
    
    public class PartitionList : List<IPartition>, IPartitionCollection
	{
        // Constructors
        public PartitionList()
            : base()
        {
        }

        public PartitionList(IEnumerable<IPartition> collection)
            : base(collection)
        {
        }
	}
}

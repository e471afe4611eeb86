/*
 * An XML entity for a partition's item group set, stored as a list of group entities. Null passes
 * through as null in both directions, so a missing set stays missing after a round trip. Loading
 * needs the item pool so that each group can be rebuilt against it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Partition.Extends;

namespace TelleRio.Biz.Profile.Entity.Paper.Partition
{
    [XmlType(TypeName = "PartitionItemGroupSet")]
    public class PFPartitionItemGroupSet
    {
        [XmlArray]
        public List<PFPartitionItemGroup> PartitionItemGroups = new List<PFPartitionItemGroup>();

        public static PFPartitionItemGroupSet FromPartitionItemGroupSet(PartitionItemGroupSet partitionItemGroupSet)
        {
            if (partitionItemGroupSet == null)
            {
                return null;
            }
            PFPartitionItemGroupSet pfPartitionItemGroupSet = new PFPartitionItemGroupSet();
            // Groups are stored in the order that EnumPartitionItemGroups gives them.
            foreach (PartitionItemGroup partitionItemGroup in partitionItemGroupSet.EnumPartitionItemGroups())
            {
                pfPartitionItemGroupSet.PartitionItemGroups.Add(PFPartitionItemGroup.FromPartitionItemGroup(partitionItemGroup));
            }
            return pfPartitionItemGroupSet;
        }

        public static PartitionItemGroupSet ToPartitionItemGroupSet(PFPartitionItemGroupSet pfPartitionItemGroupSet, ItemPool itemPool)
        {
            if (pfPartitionItemGroupSet == null)
            {
                return null;
            }
            // All groups are converted into a list first, because the model set takes the complete
            // list through its constructor.
            List<PartitionItemGroup> partitionItemGroups = new List<PartitionItemGroup>();
            foreach (PFPartitionItemGroup pfPartitionItemGroup in pfPartitionItemGroupSet.PartitionItemGroups)
            {
                partitionItemGroups.Add(PFPartitionItemGroup.ToPartitionItemGroup(pfPartitionItemGroup, itemPool));
            }
            // An entity with an empty group list gives an empty set, not null.
            return new PartitionItemGroupSet(partitionItemGroups);
        }
    }
}

/*
 * Keeps an ordered list of PartitionItemGroup objects that callers find, remove or narrow either
 * by position or by SID, with index 0 serving as the default group. The remove-by-SID and
 * remove-by-index methods throw when exactly one group is left. EnumPartitionItemGroups and the
 * enumerators expose the live list rather than a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Partition.Extends
{
    public class PartitionItemGroupSet : IPartitionItemGroupSet
    {
        private List<PartitionItemGroup> partitionItemGroups;

        /// <summary>
        /// Starts with one freshly created group, so a default group exists from construction.
        /// </summary>
        public PartitionItemGroupSet()
        {
            partitionItemGroups = new List<PartitionItemGroup>();
            partitionItemGroups.Add(CreatePartitionItemGroup());
        }

        public PartitionItemGroupSet( IEnumerable< PartitionItemGroup> partitionItemGroups)
        {
            // Checked only in debug builds; the given group objects are added by reference.
            System.Diagnostics.Debug.Assert(partitionItemGroups.Count() >= 1);
            this.partitionItemGroups = new List<PartitionItemGroup>();
            this.partitionItemGroups.AddRange(partitionItemGroups);
        }

        public PartitionItemGroupSet(int partitionItemGroupCount)
        {
            // The assertion works only in debug builds; the loop still creates
            // partitionItemGroupCount groups, e.g. 3 gives three groups with new SIDs.
            System.Diagnostics.Debug.Assert(partitionItemGroupCount > 1);
            partitionItemGroups = new List<PartitionItemGroup>();
            for (int i = 0; i < partitionItemGroupCount; i++)
            {
                partitionItemGroups.Add(CreatePartitionItemGroup());
            }
        }

        public void ClearPartitionItemGroups()
        {
            partitionItemGroups.Clear();
        }

        public void AddPartitionItemGroup(PartitionItemGroup partitionItemGroup)
        {
            System.Diagnostics.Debug.Assert(partitionItemGroup != null);
            partitionItemGroups.Add(partitionItemGroup);
        }

        public PartitionItemGroup FindPartitionItemGroupByIndex(int index)
        {
            // Returns null instead of throwing when Index.InRangeWithCount rejects the index.
            return Index.InRangeWithCount(index, partitionItemGroups.Count) ? partitionItemGroups[index] : null;
        }

        public IEnumerable<PartitionItemGroup> EnumPartitionItemGroups()
        {
            // Returns the internal list itself, so the caller sees later changes.
            return partitionItemGroups;
        }

        public PartitionItemGroup CreatePartitionItemGroup()
        {
            return new PartitionItemGroup(PartitionItemGroup.MakeSID());
        }

        public PartitionItemGroupSet SelectPartitionItemGroupByIndex(int partitionItemGroupIndex)
        {
            if (Index.OutOfRangeWithCount(partitionItemGroupIndex, this.GetPartitionItemGroupCount()))
            {
                throw new ArgumentOutOfRangeException();
            }

            // The new set holds the same group object, not a copy, and this set is left unchanged.
            return new PartitionItemGroupSet(new[] { (PartitionItemGroup)GetPartitionItemGroupByIndex(partitionItemGroupIndex) });
        }

        public void RetainPartitionItemGroupByIndex(int partitionItemGroupIndex)
        {
            if (Index.OutOfRangeWithCount(partitionItemGroupIndex, this.GetPartitionItemGroupCount()))
            {
                throw new ArgumentOutOfRangeException();
            }

            // The group is read before the list is cleared; for groups [A,B,C] and index 1 the set
            // ends as [B].
            var pig = (PartitionItemGroup)GetPartitionItemGroupByIndex(partitionItemGroupIndex);
            System.Diagnostics.Debug.Assert(pig != null);
            ClearPartitionItemGroups();
            AddPartitionItemGroup(pig);
        }

        public IPartitionItemGroupCollection NewPartitionItemGroups()
        {
            // The default constructor adds one group, so clearing is what makes the returned
            // collection empty.
            var pigs = new PartitionItemGroupSet();
            pigs.ClearPartitionItemGroups();
            return pigs;
        }

        public void AddPartitionItemGroup(IPartitionItemGroup pig)
        {
            // The as cast yields null for any other IPartitionItemGroup implementation, which the
            // assertion in the overload reports in debug builds.
            this.AddPartitionItemGroup(pig as PartitionItemGroup);
        }

        public IEnumerable<string> GetPartitionItemGroupSIDs()
        {
            // Builds a new list in group order, so the result does not follow later changes.
            var result = new List<string>();
            foreach (var pig in this.partitionItemGroups)
            {
                result.Add(pig.SID);
            }

            return result;
        }

        public int GetPartitionItemGroupCount()
        {
            return this.partitionItemGroups.Count;
        }

        public IPartitionItemGroup GetDefaultPartitionItemGroup()
        {
            System.Diagnostics.Debug.Assert(this.partitionItemGroups.Count > 0);
            // With the assertion compiled out, an empty list makes the indexer throw
            // ArgumentOutOfRangeException.
            return this.partitionItemGroups[0];
        }

        public IPartitionItemGroup GetPartitionItemGroupBySID(string partitionItemGroupSID)
        {
            // Find returns the first group whose SID matches by Identifier.EqualSID, or null when
            // none does.
            return this.partitionItemGroups.Find(partitionItemGroup => Identifier.EqualSID(partitionItemGroup.GetPartitionItemGroupSID(), partitionItemGroupSID));
        }

        public IPartitionItemGroup GetPartitionItemGroupByIndex(int index)
        {
            return Index.InRangeWithCount(index, this.partitionItemGroups.Count)
                ? this.partitionItemGroups[index] : null;
        }

        public int GetPartitionItemGroupIndexBySID(string partitionItemGroupSID)
        {
            // FindIndex gives -1 when no SID matches.
            return
                this.partitionItemGroups.FindIndex(
                    partitionItemGroup => Identifier.EqualSID(partitionItemGroup.GetPartitionItemGroupSID(), partitionItemGroupSID));
        }

        public bool RemovePartitionItemGroupBySID(string partitionItemGroupSID)
        {
            // The guard runs before any search, so a single-group set throws even for an unknown
            // SID.
            if (this.GetPartitionItemGroupCount() == 1)
            {
                throw new Exception("至少有一套试题");
            }

            // RemoveAll drops every matching group: with [A,B,A] and A it removes two, leaves [B]
            // and returns true.
            return this.partitionItemGroups.RemoveAll(partitionItemGroup => Identifier.EqualSID(partitionItemGroup.GetPartitionItemGroupSID(), partitionItemGroupSID)) > 0;
        }

        public bool RemovePartitionItemGroupByIndex(int index)
        {
            // With one group even an out-of-range index throws instead of returning false.
            if (this.GetPartitionItemGroupCount() == 1)
            {
                throw new Exception("至少有一套试题");
            }

            var result = false;
            if (Index.InRangeWithCount(index, this.partitionItemGroups.Count))
            {
                this.partitionItemGroups.RemoveAt(index);
                result = true;
            }

            return result;
        }

        public int RemovePartitionItemsByPartitionItemSID(string partitionItemSID)
        {
            int result = 0;
            // Counts groups that reported a removal, not items removed: if two of three groups
            // held the item, the result is 2.
            foreach (var pig in this.partitionItemGroups)
            {
                if (pig.RemovePartitionItemByPartitionItemSID(partitionItemSID))
                {
                    result++;
                }
            }

            return result;
        }

        public IEnumerator<IPartitionItemGroup> GetEnumerator()
        {
            // A List enumerator, so adding or removing groups while enumerating throws
            // InvalidOperationException.
            return this.partitionItemGroups.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

using System;
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Partition.Extends
{
    /// <summary>
    /// 分卷题组：为分卷中的每个分卷项（以其标识为键）给出一个题目集合。
    /// </summary>
    public class PartitionItemGroup : IPartitionItemGroup
    {
        private List<KeyValuePair<string, IItemSet>> entries = new List<KeyValuePair<string, IItemSet>>();

        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        public PartitionItemGroup(string sid)
            : this(sid, string.Empty, new KeyValuePair<string, IItemSet>[0])
        {
        }

        public PartitionItemGroup(string sid, string name, IEnumerable<KeyValuePair<string, IItemSet>> entries)
        {
            this.SID = sid;
            this.Name = name;
            this.entries.AddRange(entries);
        }

        public string SID { get; set; }

        public string Name { get; set; }

        public IEnumerable<KeyValuePair<string, IItemSet>> EnumEntries()
        {
            return this.entries;
        }

        /// <summary>
        /// 移除分卷项对应的题目集合，返回是否有移除。
        /// </summary>
        public bool RemovePartitionItemByPartitionItemSID(string partitionItemSID)
        {
            return this.entries.RemoveAll(entry => Identifier.EqualSID(entry.Key, partitionItemSID)) > 0;
        }

        public string GetPartitionItemGroupSID() { return this.SID; }

        public string GetPartitionItemGroupName() { return this.Name; }

        public IItemSet GetItemSetByPartitionItemSID(string partitionItemSID)
        {
            foreach (var entry in this.entries)
            {
                if (Identifier.EqualSID(entry.Key, partitionItemSID)) { return entry.Value; }
            }
            return null;
        }

        public bool EqualsPartitionItemGroupSID(string partitionItemGroupSID)
        {
            return Identifier.EqualSID(this.SID, partitionItemGroupSID);
        }

        public bool ExistsItemByItemSID(string itemSID)
        {
            foreach (var entry in this.entries)
            {
                if (entry.Value != null && entry.Value.ExistsItemByItemSID(itemSID)) { return true; }
            }
            return false;
        }
    }
}

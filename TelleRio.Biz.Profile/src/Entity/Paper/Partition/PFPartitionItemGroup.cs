/*
 * Stores a group of optional partitions in XML by reducing each partition-to-item-set entry to a
 * pair of the key and the item set's SID. Loading reverses this by looking each SID up in an
 * ItemPool. The pool must therefore already hold the item sets the group refers to before
 * ToPartitionItemGroup is called.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Profile.Entity.Mark;

namespace TelleRio.Biz.Profile.Entity.Paper.Partition
{
    [System.Xml.Serialization.XmlType(TypeName = "PartitionItemGroup")]
    /// <summary>
    /// 可选题集合
    /// </summary>
    public class PFPartitionItemGroup
    {
        /// <summary>
        /// 对应的分部卷
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string SID;
        /// <summary>
        /// 分部卷集合名
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public string Name;
        /// <summary>
        /// 可选题分部卷-题集的键值对
        /// </summary>
        [System.Xml.Serialization.XmlArray]
        public List<PFKeyValuePair> PartitionItem_ItemSet_Coll = new List<PFKeyValuePair>();

        public static PFPartitionItemGroup FromPartitionItemGroup(PartitionItemGroup partitionItemGroup)
        {
            System.Diagnostics.Debug.Assert(partitionItemGroup != null);

            PFPartitionItemGroup p_pigroup = new PFPartitionItemGroup(partitionItemGroup.SID, partitionItemGroup.Name);
            foreach (KeyValuePair<string, IItemSet> kvp in partitionItemGroup.EnumEntries())
            {
                // Only the SID of each item set is stored, not its contents; the key is copied
                // unchanged.
                p_pigroup.PartitionItem_ItemSet_Coll.Add(new PFKeyValuePair(kvp.Key, kvp.Value.GetSID()));
            }
            return p_pigroup;
        }

        public static PartitionItemGroup ToPartitionItemGroup(PFPartitionItemGroup pfPartitionItemGroup, ItemPool itemPool)
        {
            // Debug.Assert runs only in debug builds; in a release build a null argument fails
            // later, on member access.
            System.Diagnostics.Debug.Assert(pfPartitionItemGroup != null);
            System.Diagnostics.Debug.Assert(itemPool != null);

            List<KeyValuePair<string, IItemSet>> entries = new List<KeyValuePair<string, IItemSet>>();
            foreach (PFKeyValuePair p_kvp in pfPartitionItemGroup.PartitionItem_ItemSet_Coll)
            {
                // Resolves the stored SID through the pool, and the returned value is added as is,
                // with no check here.
                IItemSet itemSet = itemPool.GetItemSetBySID(p_kvp.Value);
                entries.Add(new KeyValuePair<string, IItemSet>(p_kvp.Key, itemSet));
            }

            // Entries keep the order they had in the XML list.
            return new PartitionItemGroup(pfPartitionItemGroup.SID, pfPartitionItemGroup.Name, entries);
        }

        public PFPartitionItemGroup() { }
        public PFPartitionItemGroup(string sid, string name)
        {
            this.SID = sid;
            this.Name = name;
        }
    }


}

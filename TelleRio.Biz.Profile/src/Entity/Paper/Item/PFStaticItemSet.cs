/*
 * XML form of a static item set. SID, name and the minimum and maximum item counts are copied as
 * they are, while the items themselves are stored only as their contract SIDs. Loading rebuilds
 * the set with the same four values and asks the supplied IItemSource for each item by SID, in
 * stored order.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Profile.Entity.DataType;
using System.Collections.Generic;
using System;

namespace TelleRio.Biz.Profile.Entity.Paper.Item
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "StaticItemSet")]
    public class PFStaticItemSet:PFItemSetBase
    {
        /// <summary>
        /// Initialised at declaration so that both constructors, including the one XmlSerializer
        /// uses, start with an empty list to add to.
        /// </summary>
        [XmlArray]
        public List<PFIdentifier> ItemSIDs = new List<PFIdentifier>();

        [XmlAttribute]
        public Int32 MinItemCount;

        [XmlAttribute]
        public Int32 MaxItemCount;

        public static PFStaticItemSet FromStaticItemSet(StaticItemSet staticItemSet)
        {
            PFStaticItemSet pfStaticItemSet = new PFStaticItemSet(
                staticItemSet.SID,
                staticItemSet.Name,
                staticItemSet.MinItemCount,
                staticItemSet.MaxItemCount);

            // Each item is written as an identifier wrapping GetContractSID; for a set of three
            // items, ItemSIDs ends with three entries in enumeration order.
            foreach (Model.Item.Item oneItem in staticItemSet.EnumItems())
            {
                pfStaticItemSet.ItemSIDs.Add(new PFIdentifier(oneItem.GetContractSID()));
            }

            return pfStaticItemSet;
        }

        public static StaticItemSet ToStaticItemSet(PFStaticItemSet pfStaticItemSet, IItemSource itemSource)
        {
            StaticItemSet staticItemSet = new Model.Paper.Item.StaticItemSet(
                pfStaticItemSet.SID,
                pfStaticItemSet.Name,
                pfStaticItemSet.MinItemCount,
                pfStaticItemSet.MaxItemCount);

            foreach (PFIdentifier pfItemSID in pfStaticItemSet.ItemSIDs)
            {
                staticItemSet.AddItem(itemSource.GetItemBySID(pfItemSID.SID));
            }

            return staticItemSet;
        }

        public PFStaticItemSet()
        {
        }

        public PFStaticItemSet(
            string sid,
            string name,
            Int32 minItemCount,
            Int32 maxItemCount)
            : base(sid, name)
        {
            MinItemCount = minItemCount;
            MaxItemCount = maxItemCount;
        }
    }
}

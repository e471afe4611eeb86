/*
 * Base XML form for item sets, with a type switch in each direction: a StaticItemSet becomes a
 * PFStaticItemSet and back. The way back needs an IItemSource to turn stored item SIDs into items.
 * XmlInclude lets XmlSerializer write and read the derived type through this base.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Item.Source;
using TelleRio.Biz.Model.Paper.Item;
using System;

namespace TelleRio.Biz.Profile.Entity.Paper.Item
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "ItemSetBase")]
    [XmlInclude(typeof(PFStaticItemSet))]
    public abstract class PFItemSetBase
    {
        [XmlAttribute]
        public string SID;

        [XmlAttribute]
        public string Name;

        public static PFItemSetBase FromItemSet(ItemSetBase itemSet)
        {
            // Any other item set type ends in ArgumentException, and so does a null argument,
            // because the is test is false for it.
            if (itemSet is StaticItemSet)
            {
                return PFStaticItemSet.FromStaticItemSet((StaticItemSet)itemSet);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        public static ItemSetBase ToItemSet(PFItemSetBase pfItemSet, IItemSource itemSource)
        {
            if (pfItemSet is PFStaticItemSet)
            {
                return PFStaticItemSet.ToStaticItemSet(pfItemSet as PFStaticItemSet, itemSource);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        public PFItemSetBase()
        { 
        }

        public PFItemSetBase(string sid, string name)
            : this()
        {
            SID = sid;
            Name = name;
        }
    }
}

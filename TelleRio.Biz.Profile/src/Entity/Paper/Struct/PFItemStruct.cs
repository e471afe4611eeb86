/*
 * XML form of an item partition in the paper structure. It holds SID and name through the shared
 * base, an item set selector converted by PFItemSetSelector, and the PositionFixed flag. Loading
 * needs the parent partition, which the new ItemStruct receives in its constructor.
 */
using System.Xml.Serialization;

using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Profile.Entity.Paper.Item;

namespace TelleRio.Biz.Profile.Entity.Paper.Struct
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "ItemStruct")]
    public class PFItemStruct:PFPaperStructurePartitionBase
    {
        [XmlElement]
        public PFItemSetSelector ItemSetSelector;

        [XmlAttribute]
        public bool PositionFixed;

        public static PFItemStruct FromItemStruct(ItemStruct itemStruct)
        {
            return new PFItemStruct(
                itemStruct.SID,
                itemStruct.Name,
                PFItemSetSelector.FromItemSetSelector(itemStruct.ItemSetSelector),
                itemStruct.PositionFixed);
        }

        public static ItemStruct ToItemStruct(PFItemStruct pfItemStruct, PaperStructurePartitionBase parentStruct, ItemPool itemPool)
        { 
            // Casting through object lets this compile however the two types are related; at run
            // time it throws InvalidCastException unless parentStruct is actually an
            // ItemStructContainerBase, and a null parent passes through as null.
            ItemStruct itemStruct = new ItemStruct(pfItemStruct.SID, pfItemStruct.Name, (ItemStructContainerBase)(object)parentStruct);

            itemStruct.ItemSetSelector = PFItemSetSelector.ToItemSetSelector(pfItemStruct.ItemSetSelector);

            itemStruct.PositionFixed = pfItemStruct.PositionFixed;

            return itemStruct;
        }

        public PFItemStruct()
        {
        }

        public PFItemStruct(
            string sid,
            string name,
            PFItemSetSelector itemSetSelector,
            bool positionFixed
            )
            : base(sid, name)
        {
            ItemSetSelector = itemSetSelector;

            PositionFixed = positionFixed;
        }
    }
}

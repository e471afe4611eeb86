/*
 * Looks up an item by sequence number: the number is turned into an index through
 * IntSequence.ToIndex, checked against the collection's item count, and the item at that position
 * in EnumItems is returned, or null when the index is out of range.
 */
namespace TelleRio.Biz.Model.Item.Refer
{
    using TelleRio.Biz.Model.Item.Set;
    using TelleRio.Infrastructure.DataType;

    public class ItemSequenceRefer : ItemReferBase
    {
        public int ItemSeq { get; protected set; }

        public ItemSequenceRefer(int itemSeq)
        {
            ItemSeq = itemSeq;
        }

        public override Item GetReferItem(IItemCollection itemCollection)
        {
            int index = IntSequence.ToIndex(ItemSeq);
            if (Index.OutOfRangeWithCount(index, itemCollection.GetItemCount()))
            {
                return null;
            }
            return System.Linq.Enumerable.ElementAt(itemCollection.EnumItems(), index);
        }
    }
}

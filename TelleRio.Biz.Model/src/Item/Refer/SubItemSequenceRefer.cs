/*
 * Resolves a sub-item by sequence number: IntSequence.ToIndex turns the number into an index,
 * which is looked up in the collection, giving null when it falls outside the collection's count.
 */
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Infrastructure.DataType;


namespace TelleRio.Biz.Model.Item.Refer {
	public class SubItemSequenceRefer : SubItemReferBase {
		public int SubItemSeq {
			get;
			protected set;
		}

		public SubItemSequenceRefer(int subItemSeq) {
			SubItemSeq = subItemSeq;
		}

		public override SubItem GetReferSubItem(ISubItemCollection subItemCollection) {
			int subItemIndex = IntSequence.ToIndex(SubItemSeq);
			// 检查是否溢出了子Item索引
			if (Index.OutOfRangeWithCount(subItemIndex, subItemCollection.GetSubItemCount())) {
				return null;
			}

			return subItemCollection.GetSubItemByIndex(subItemIndex);
		}
	}
}

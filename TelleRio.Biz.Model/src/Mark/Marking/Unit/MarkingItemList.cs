/*
 * A list of marking items usable as an IMarkingItemCollection, kept in the order they were added.
 */
using System.Collections.Generic;


namespace TelleRio.Biz.Model.Mark.Marking.Unit {
	public class MarkingItemList : List<MarkingItemBase>, IMarkingItemCollection {
		public MarkingItemList() : base() {

		}

		public void AddMarkingItem(MarkingItemBase markingItem) {
			Add(markingItem);
		}
	}
}

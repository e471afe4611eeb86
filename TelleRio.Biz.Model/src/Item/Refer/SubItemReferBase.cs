/*
 * Base for references that resolve to one SubItem inside a sub-item collection.
 */
using TelleRio.Biz.Model.Item.Set;


namespace TelleRio.Biz.Model.Item.Refer {
	public abstract class SubItemReferBase : ISubItemRefer {
		public abstract SubItem GetReferSubItem(ISubItemCollection subItemCollection);
	}
}

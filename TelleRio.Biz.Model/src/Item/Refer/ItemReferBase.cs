/*
 * Abstract IItemRefer base; subclasses resolve one item from a supplied collection.
 */
using TelleRio.Biz.Model.Item.Set;

namespace TelleRio.Biz.Model.Item.Refer
{
    public abstract class ItemReferBase : IItemRefer
    {
        public abstract Item GetReferItem(IItemCollection itemCollection);
    }
}

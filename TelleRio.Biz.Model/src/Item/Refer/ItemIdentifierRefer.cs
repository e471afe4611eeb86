/*
 * Resolves an item by a stored SID: the constructor keeps the identifier, and GetReferItem looks
 * it up in the given collection through GetItemBySID.
 */
using TelleRio.Biz.Model.Item.Set;

namespace TelleRio.Biz.Model.Item.Refer
{
    /// <summary>
    /// 试题ID标识解析器
    /// </summary>
    public class ItemIdentifierRefer : ItemReferBase
    {
        public string ItemSID { get; protected set; }

        public ItemIdentifierRefer(string itemSID)
        {
            ItemSID = itemSID;
        }

        public override Item GetReferItem(IItemCollection itemCollection)
        {
            return itemCollection.GetItemBySID(this.ItemSID);
        }
    }
}

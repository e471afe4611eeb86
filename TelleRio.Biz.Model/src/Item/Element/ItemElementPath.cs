/*
 * Locates an element inside an item by up to three SIDs: item, sub-item and interaction. Equality
 * compares all three with ordinal string equality, where null equals only null. GetHashCode joins
 * the parts with "/" so that equal paths share a hash, which makes the type usable as a dictionary
 * key.
 */
namespace TelleRio.Biz.Model.Item.Element
{
    /// <summary>
    /// 题元素路径：题、小题、交互的标识
    /// </summary>
    public class ItemElementPath
    {
        public ItemElementPath() { }

        public ItemElementPath(string item, string subItem = null, string interaction = null)
        {
            Item = item;
            SubItem = subItem;
            Interaction = interaction;
        }

        /// <summary>
        /// Copies the three SIDs; a null argument throws when its members are read.
        /// </summary>
        public ItemElementPath(ItemElementPath itemElementPath)
            : this(itemElementPath.Item, itemElementPath.SubItem, itemElementPath.Interaction)
        {
        }

        public string Item { get; set; }
        public string SubItem { get; set; }
        public string Interaction { get; set; }

        public bool EqualsItem(string itemSID)
        {
            return string.Equals(Item, itemSID);
        }

        public bool EqualsSubItem(string subItemSID)
        {
            return string.Equals(SubItem, subItemSID);
        }

        public bool EqualsInteraction(string interactionSID)
        {
            return string.Equals(Interaction, interactionSID);
        }

        public override bool Equals(object obj)
        {
            ItemElementPath other = obj as ItemElementPath;
            // For example, ("I1", null, null) equals another ("I1", null, null) but not ("I1", "",
            // null).
            return other != null && EqualsItem(other.Item) && EqualsSubItem(other.SubItem) && EqualsInteraction(other.Interaction);
        }

        public override int GetHashCode()
        {
            // Nulls concatenate as empty, so ("I1", "S1", null) hashes the string "I1/S1/", the
            // same as ("I1", "S1", ""). That is allowed even though Equals tells the two apart,
            // because only equal paths must share a hash.
            return string.Concat(Item, "/", SubItem, "/", Interaction).GetHashCode();
        }
    }
}

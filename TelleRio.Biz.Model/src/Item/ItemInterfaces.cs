/*
 * Declares the item-side contracts the rest of the model works through: fetching items by SID from
 * a source or repository, testing items against selection specs, looking up items and sub-items
 * inside collections, and resolving a reference to a concrete item or sub-item. One working helper
 * sits alongside them, an extension that reduces an HTML fragment to plain text. The refer
 * interfaces take a collection interface as their search scope, so a refer object resolves only
 * against the collection it is handed.
 */
using System.Collections.Generic;

namespace TelleRio.Biz.Model.Item
{
    /// <summary>
    /// 题中写下的引用标记(SN)
    /// </summary>
    public interface ISNTag
    {
        string GetContractReferItemSID();
    }

    /// <summary>
    /// 去掉Html标记，得到纯文本
    /// </summary>
    public static class HtmlPlainTextExt
    {
        public static string ToHtmlPlainText(this string html)
        {
            // HtmlAgilityPack parses loosely, so malformed markup still gives a text result.
            // InnerText joins the text nodes and drops the tags, and DeEntitize then turns
            // entities back into characters; for example "<b>1 &lt; 2</b>" becomes "1 < 2".
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);
            return HtmlAgilityPack.HtmlEntity.DeEntitize(document.DocumentNode.InnerText);
        }
    }
}

namespace TelleRio.Biz.Model.Item.Source
{
    /// <summary>
    /// 按SID取题
    /// </summary>
    public interface IItemSource
    {
        Item GetItemBySID(string itemSID);
    }

    public interface IItemFactory
    {
    }

    public interface IItemRepository
    {
        Item FindItemBySID(string itemSID);
        Item FindItemBySID(string paperSID, string itemSID);
        List<Item> FindItemBySIDs(TelleRio.Infrastructure.DataType.IdentifierList itemSIDs);
        IList<ItemMark> FindItemMarkBySID(Item item);
        IList<ItemFamily> GetAllItemFamilies();
        IList<SubItemFamily> GetAllSubItemFamilies();
    }
}

namespace TelleRio.Biz.Model.Item.Spec
{
    /// <summary>
    /// 选题规格
    /// </summary>
    public interface IItemSpec
    {
        bool IsSatisfy(Item item);
        List<IItemSpec> GetItemSpecs();
    }
}

namespace TelleRio.Biz.Model.Item.Set
{
    public interface IItemCollection
    {
        bool ContainsItem(Item obj);
        IEnumerable<Item> EnumItems();
        int GetItemCount();
        Item GetItemBySID(string itemSID);
        bool IsEmpty();
    }

    public interface ISubItemCollection
    {
        bool ContainsSubItem(SubItem obj);
        IEnumerable<SubItem> EnumSubItems();
        int GetSubItemCount();
        SubItem GetSubItemByIndex(int index);
        SubItem GetSubItemBySID(string subItemSID);
        bool IsEmpty();
    }
}

namespace TelleRio.Biz.Model.Item.Refer
{
    public interface IItemRefer
    {
        /// <summary>
        /// The collection is passed in on each call rather than held, so the same refer can resolve
        /// to different items in different collections.
        /// </summary>
        Item GetReferItem(Set.IItemCollection itemCollection);
    }

    public interface ISubItemRefer
    {
        SubItem GetReferSubItem(Set.ISubItemCollection subItemCollection);
    }
}

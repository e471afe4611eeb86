/*
 * Carries page answers between the host and the page script as JSON, and converts between the
 * message's PageResponseItem records and business PageResponseEntry objects. Coming in,
 * MakePageResponseEntries copies every item field, Context and Parameters included, into a new
 * entry. Going out, MakePageResponseItems fills only the page, element path parts and response, so
 * Context and Parameters go out empty. The header fields about the result page and a change of
 * page are serialized beside the list, and the item SID field is written under the JSON name
 * PageResponseItem.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using TelleRio.Biz.Model.Item.Element;
    using TelleRio.Biz.Model.Paper.Response;

    /// <summary>
    /// Only JsonProperty members take part in serialization, so the constant is not written.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageResponseInvokeNotify: InvokeNotify
    {
        /// <summary>
        /// MatchInvokeNotify compares against this value ordinally and case-sensitively.
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY = "PageResponseInvokeNotify";

        /*
         * Response結果ページ
         */
        [JsonProperty]
        public string PageResponsePage;

        /*
         * Response結果ページ対応ItemSIDブロックパス（ItemSID）
         */
        [JsonProperty("PageResponseItem")]
        public string PageResponseItemSID;

        /*
         * Response結果変更結果
         */
        [JsonProperty]
        public bool PageResponseIsChanged;

        /*
         * Response結果変更先ページ（Version,PageNumber）
         */
        [JsonProperty]
        public string PageResponseChangedPage;

        /*
         * Response結果変更先ページ対応ItemSIDブロックパス（ItemSID）
         */
        [JsonProperty]
        public string PageResponseChangedItem;

        /*
         * PageResponse
         */
        [JsonProperty]
        public List<PageResponseItem> PageResponseItems;

        /*
         * class PageResponseItem: object item response value vector, use to transmit date to script environment
         */
        [JsonObject(MemberSerialization.OptIn)]
        public class PageResponseItem
        {
            [JsonProperty]
            public string Page = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Item = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string SubItem = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Interaction = FIELD_STRING_EMPTY;

            /// <summary>
            /// Answer value as text, passed unchanged between item and entry in both directions.
            /// </summary>
            [JsonProperty]
            public string Response = FIELD_STRING_EMPTY;

            /// <summary>
            /// Copied into an entry on the way in, but left empty when an item is built from an
            /// entry.
            /// </summary>
            [JsonProperty]
            public string Context = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Parameters = FIELD_STRING_EMPTY;

            public PageResponseItem()
            {
            }

            /// <summary>
            /// Context and Parameters keep their empty defaults.
            /// </summary>
            public PageResponseItem(string page, string item, string subItem, string interaction, string response)
                :this()
            {
                this.Page = page;
                this.Item = item;
                this.SubItem = subItem;
                this.Interaction = interaction;
                this.Response = response;
            }
        }

        public static bool MatchInvokeNotify(string family)
        {
            // A null family returns false.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }

        public static PageResponseEntry MakePageResponseEntry(PageResponseItem pageResponseItem)
        {
            // The flat Item, SubItem and Interaction strings go straight to the entry constructor,
            // whereas the reverse direction reads them from the entry's ItemElementPath.
            return new PageResponseEntry
                (
                pageResponseItem.Page,
                pageResponseItem.Item,
                pageResponseItem.SubItem,
                pageResponseItem.Interaction,
                pageResponseItem.Response,
                pageResponseItem.Context,
                pageResponseItem.Parameters
                );
        }

        /// <summary>
        /// Builds a new list on each call, one entry per item in input order; an empty sequence
        /// gives an empty list, and a null one throws when enumerated.
        /// </summary>
        public static PageResponseEntryList MakePageResponseEntries(IEnumerable<PageResponseItem> pageResponseItems)
        {
            PageResponseEntryList pageResponseEntries = new PageResponseEntryList();

            foreach (var pageResponseItem in pageResponseItems)
            {
                pageResponseEntries.Add(PageResponseInvokeNotify.MakePageResponseEntry(pageResponseItem));
            }

            return pageResponseEntries;
        }

        public static PageResponseItem MakePageResponseItem(PageResponseEntry pageResponseEntry)
        {
            // Context and Parameters are not copied, so converting an entry with Context "x" to an
            // item and back yields an entry whose Context is empty.
            return new PageResponseItem(
                pageResponseEntry.Page,
                pageResponseEntry.ItemElementPath.Item,
                pageResponseEntry.ItemElementPath.SubItem,
                pageResponseEntry.ItemElementPath.Interaction,
                pageResponseEntry.Response);
        }

        /// <summary>
        /// One item per entry, in input order, each built by MakePageResponseItem.
        /// </summary>
        public static List<PageResponseItem> MakePageResponseItems(IEnumerable<PageResponseEntry> pageResponseEntries)
        {
            List<PageResponseItem> pageResponseItems = new List<PageResponseItem>();

            foreach (var pageResponseEntry in pageResponseEntries)
            {
                pageResponseItems.Add(MakePageResponseItem(pageResponseEntry));
            }

            return pageResponseItems;
        }

        public PageResponseInvokeNotify()
            : base()
        {
            // The list starts empty so the sequence constructor can AddRange into it.
            this.PageResponseItems = new List<PageResponseItem>();
            // The header strings are not set here, so they stay null and serialize as JSON null
            // until assigned.
            this.PageResponseIsChanged = false;
        }

        public PageResponseInvokeNotify(IEnumerable<PageResponseItem> pageResponseItems)
            : this()
        {
            // Items are appended after the default constructor has made the list and cleared the
            // change flag.
            this.PageResponseItems.AddRange(pageResponseItems);
        }
    }
}

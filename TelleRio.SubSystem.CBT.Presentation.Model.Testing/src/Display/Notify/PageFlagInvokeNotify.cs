/*
 * Carries the flag state of page items between the host and the page script as JSON, and converts
 * between the message's PageFlagItem records and business PageFlagEntry objects. Going out,
 * MakePageFlagItems reads each entry's element path and unpacks its parameter string to fill
 * InteractionSeq. Coming in, MakePageFlagEntries casts the integer State back to a flag state
 * value and packs InteractionSeq into a new parameter string. Context and Parameters on an item
 * are serialized with the message but are not carried into or out of an entry.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    using TelleRio.Biz.Model.Paper.Flag;

    [JsonObject(MemberSerialization.OptIn)]
    public class PageFlagInvokeNotify: InvokeNotify
    {
        /// <summary>
        /// MatchInvokeNotify compares against this value ordinally and case-sensitively.
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY = "PageFlagInvokeNotify";

        /// <summary>
        /// Both constructors create the list, so a newly built message serializes it as an empty
        /// array rather than null.
        /// </summary>
        [JsonProperty]
        public List<PageFlagItem> PageFlagItems;

        [JsonObject(MemberSerialization.OptIn)]
        public class PageFlagItem
        {
            [JsonProperty]
            public string Page = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Item = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string SubItem = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Interaction = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string InteractionSeq = FIELD_STRING_EMPTY;

            /// <summary>
            /// Integer form of FlagState.FlagStateValue; MakePageFlagEntry casts it back, and the
            /// C# cast accepts any integer, including ones with no named value.
            /// </summary>
            [JsonProperty]
            public int State = default(int);

            [JsonProperty]
            public string Context = FIELD_STRING_EMPTY;

            /// <summary>
            /// Not read by MakePageFlagEntry and not filled by MakePageFlagItem; an entry's
            /// parameters reach this message only through InteractionSeq.
            /// </summary>
            [JsonProperty]
            public string Parameters = FIELD_STRING_EMPTY;

            public PageFlagItem()
            {
            }

            /// <summary>
            /// InteractionSeq, Context and Parameters keep their empty defaults; MakePageFlagItem
            /// sets InteractionSeq afterwards.
            /// </summary>
            public PageFlagItem(string page, string item, string subItem, string interaction, int state)
                :this()
            {
                this.Page = page;
                this.Item = item;
                this.SubItem = subItem;
                this.Interaction = interaction;
                this.State = state;
            }
        }

        public static bool MatchInvokeNotify(string family)
        {
            // A null family returns false.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }

        public static PageFlagEntry MakePageFlagEntry(PageFlagItem pageFlagItem)
        {
            // InteractionSeq is wrapped in a PageFlagEntryParameters and saved to a string, which
            // becomes the entry's parameter argument; the item's own Parameters field is not used.
            return new PageFlagEntry
                (
                pageFlagItem.Page,
                pageFlagItem.Item,
                pageFlagItem.SubItem,
                pageFlagItem.Interaction,
                (FlagState.FlagStateValue)pageFlagItem.State,
                new PageFlagEntryParameters(pageFlagItem.InteractionSeq).SaveToString()
                );
        }

        /// <summary>
        /// One entry per item, in input order; an empty sequence gives an empty list, and a null
        /// one throws when foreach enumerates it.
        /// </summary>
        public static PageFlagEntryList MakePageFlagEntries(IEnumerable<PageFlagItem> pageFlagItems)
        {
            PageFlagEntryList pageFlagEntries = new PageFlagEntryList();

            foreach (var pageFlagItem in pageFlagItems)
            {
                pageFlagEntries.Add(PageFlagInvokeNotify.MakePageFlagEntry(pageFlagItem));
            }

            return pageFlagEntries;
        }

        public static PageFlagItem MakePageFlagItem(PageFlagEntry pageFlagEntry)
        {
            // Parameters are unpacked first so InteractionSeq can be copied onto the item after it
            // is built, since the five-argument constructor has no slot for it.
            PageFlagEntryParameters entryParameters = new PageFlagEntryParameters();

            entryParameters.LoadFromString(pageFlagEntry.Parameters);

            // Item, SubItem and Interaction come from the entry's ItemElementPath rather than from
            // flat fields.
            PageFlagItem pageFlagItem = new PageFlagItem(
                pageFlagEntry.Page,
                pageFlagEntry.ItemElementPath.Item,
                pageFlagEntry.ItemElementPath.SubItem,
                pageFlagEntry.ItemElementPath.Interaction,
                (int)pageFlagEntry.State);

            pageFlagItem.InteractionSeq = entryParameters.InteractionSeq;

            return pageFlagItem;
        }

        /// <summary>
        /// Builds one item per entry, in order, each through MakePageFlagItem.
        /// </summary>
        public static List<PageFlagItem> MakePageFlagItems(IEnumerable<PageFlagEntry> pageFlagEntries)
        {
            List<PageFlagItem> pageFlagItems = new List<PageFlagItem>();

            foreach (var pageFlagEntry in pageFlagEntries)
            {
                pageFlagItems.Add(MakePageFlagItem(pageFlagEntry));
            }

            return pageFlagItems;
        }

        public PageFlagInvokeNotify()
            : base()
        {
            // The list starts empty so the sequence constructor can AddRange into it.
            this.PageFlagItems = new List<PageFlagItem>();
        }

        public PageFlagInvokeNotify(IEnumerable<PageFlagItem> pageFlagItems)
            : this()
        {
            this.PageFlagItems.AddRange(pageFlagItems);
        }
    }
}

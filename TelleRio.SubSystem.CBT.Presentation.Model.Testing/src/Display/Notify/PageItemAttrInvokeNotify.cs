/*
 * JSON message listing item attribute requests, each naming a page, item and attribute with a free
 * parameter string. PageItemAttrItems starts empty so the sequence constructor can append to it,
 * and MatchInvokeNotify checks a family string against this message's constant.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    /*
     * 指示外部脚本取得默认属性内容， JSONString
     */

    [JsonObject(MemberSerialization.OptIn)]
    public class PageItemAttrInvokeNotify: InvokeNotify
    {
        public const string INVOKE_NOTIFY_FAMILY = "PageItemAttrInvokeNotify";

        [JsonProperty]
        public List<PageItemAttrItem> PageItemAttrItems;

        [JsonObject(MemberSerialization.OptIn)]
        public class PageItemAttrItem
        {
            /// <summary>
            /// The attribute name that IsAttrHelp compares Attr against.
            /// </summary>
            private const string ATTR_HELP = "_attr_help";

            [JsonProperty]
            public string Page = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Item = FIELD_STRING_EMPTY;

            [JsonProperty]
            public string Attr = FIELD_STRING_EMPTY;

            /// <summary>
            /// Read and written by GetEntryParameters and SetEntryParameters, which add no
            /// processing of their own.
            /// </summary>
            [JsonProperty]
            public string Parameters = FIELD_STRING_EMPTY;

            public PageItemAttrItem()
            {
            }

            public PageItemAttrItem(string page, string item, string attr)
                : this()
            {
                this.Page = page;
                this.Item = item;
                this.Attr = attr;
            }

            public string GetEntryParameters()
            {
                return this.Parameters;
            }

            public void SetEntryParameters(string parameters)
            {
                this.Parameters = parameters;
            }

            public bool IsAttrHelp()
            {
                // Ordinal, case-sensitive comparison; a null Attr returns false.
                return String.Equals(this.Attr, ATTR_HELP);
            }
        }

        public static bool MatchInvokeNotify(string family)
        {
            // A null family returns false.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }

        public PageItemAttrInvokeNotify()
            : base()
        {
            this.PageItemAttrItems = new List<PageItemAttrItem>();
        }

        public PageItemAttrInvokeNotify(IEnumerable<PageItemAttrItem> pageItemAttrItems)
            : this()
        {
            // Items are appended after the default constructor has created the list.
            this.PageItemAttrItems.AddRange(pageItemAttrItems);
        }
    }
}

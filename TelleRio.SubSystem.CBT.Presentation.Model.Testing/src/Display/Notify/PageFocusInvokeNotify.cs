/*
 * Message naming one or more focus positions on a page, each a PageFocusItem serialized as JSON.
 * Both list-taking constructors first run the default constructor and then copy the given elements
 * into the notify's own list, so later changes to the caller's collection do not affect the
 * notify. Each focus item identifies page, item, sub-item and interaction, plus an interaction
 * sequence number and a parameters string that the shown constructors never set.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    /// <summary>
    /// 页焦点调用通知。
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageFocusInvokeNotify : InvokeNotify
    {
        /// <summary>
        /// Notify家族标识。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY = "PageFocusInvokeNotify";

        /// <summary>
        /// 焦点项序列。
        /// </summary>
        [JsonProperty]
        public List<PageFocusItem> PageFocusItems;

        /// <summary>
        /// 判断指定家族与其是否匹配。
        /// </summary>
        /// <param name="family">指定家族。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeNotify(String family)
        {
            // Ordinal, case-sensitive match; a null family returns false.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PageFocusInvokeNotify()
        {
            // Both other constructors chain here, so the list exists before AddRange runs.
            PageFocusItems = new List<PageFocusItem>();
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pageFocusItems">焦点项序列。</param>
        public PageFocusInvokeNotify(IEnumerable<PageFocusItem> pageFocusItems)
            : this()
        {
            // A List or other IEnumerable picks this overload; a null argument makes AddRange
            // throw ArgumentNullException.
            PageFocusItems.AddRange(pageFocusItems);
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="pageFocusItems">焦点项序列。</param>
        public PageFocusInvokeNotify(params PageFocusItem[] pageFocusItems)
            : this()
        {
            // Calling with no arguments passes an empty array and leaves the list empty; passing
            // an explicit null array makes AddRange throw ArgumentNullException.
            PageFocusItems.AddRange(pageFocusItems);
        }

        /// <summary>
        /// 描述焦点项的类。
        /// </summary>
        [JsonObject(MemberSerialization.OptIn)]
        public class PageFocusItem
        {
            /// <summary>
            /// XML结点名 - 参数。
            /// </summary>
            private const String XML_NODE_NAME_PARAMETERS = "parameters";

            /// <summary>
            /// XML结点名 - 交互顺序号。
            /// </summary>
            private const String XML_NODE_NAME_INTERACTION_SEQ = "interactionSeq";

            /// <summary>
            /// 页。
            /// </summary>
            [JsonProperty]
            public String Page = String.Empty;

            /// <summary>
            /// 项。
            /// </summary>
            [JsonProperty]
            public String Item = String.Empty;

            /// <summary>
            /// 子项。
            /// </summary>
            [JsonProperty]
            public String SubItem = String.Empty;

            /// <summary>
            /// 交互。
            /// </summary>
            [JsonProperty]
            public String Interaction = String.Empty;

            /// <summary>
            /// 交互顺序号。
            /// </summary>
            [JsonProperty]
            public int InteractionSeq = 0;

            /// <summary>
            /// 参数。
            /// </summary>
            [JsonProperty]
            public String Parameters = String.Empty;

            /// <summary>
            /// 构造函数。
            /// </summary>
            public PageFocusItem()
            {

            }

            /// <summary>
            /// 构造函数。
            /// </summary>
            /// <param name="page">页。</param>
            /// <param name="item">项。</param>
            /// <param name="subItem">子项。</param>
            /// <param name="interaction">交互。</param>
            public PageFocusItem(String page, String item, String subItem, String interaction)
                : this()
            {
                // InteractionSeq stays 0 and Parameters stays String.Empty unless set afterwards.
                Page = page;
                Item = item;
                SubItem = subItem;
                Interaction = interaction;
            }
        }
    }
}

/*
 * Message asking for, or returning, the content of one item on a page; it carries the page and
 * item identifiers and the content text, all starting as the base class's FIELD_STRING_EMPTY.
 */
using System;
using Newtonsoft.Json;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    /// <summary>
    /// 页项内容调用通知。
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageItemContentInvokeNotify : InvokeNotify
    {
        /// <summary>
        /// Notify家族标识。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY = "PageItemContentInvokeNotify";

        /// <summary>
        /// 判断指定家族与其是否匹配。
        /// </summary>
        /// <param name="family">指定家族。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeNotify(string family)
        {
            // Ordinal, case-sensitive match against this class's own family string; null never
            // matches.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }

        /// <summary>
        /// 页。
        /// </summary>
        [JsonProperty]
        public String Page = FIELD_STRING_EMPTY;

        /// <summary>
        /// 项。
        /// </summary>
        [JsonProperty]
        public String Item = FIELD_STRING_EMPTY;

        /// <summary>
        /// 项内容。
        /// </summary>
        [JsonProperty]
        public String ItemContent = FIELD_STRING_EMPTY;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public PageItemContentInvokeNotify()
        {
            
        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="page">页。</param>
        /// <param name="item">项。</param>
        /// <param name="itemContent">项内容。</param>
        public PageItemContentInvokeNotify(String page, String item, String itemContent) : this()
        {
            // The chained default constructor runs first; these assignments then overwrite the
            // field defaults, including with null if that is what is passed.
            Page = page;
            Item = item;
            ItemContent = itemContent;
        }
    }
}

/*
 * Message asking for an external interaction application to run for an interaction on a page item.
 * It carries the page, item and interaction identifiers and the application description as text.
 * It defines the family constant but, unlike the other notifies, no MatchInvokeNotify helper.
 */
using System;
using Newtonsoft.Json;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    /// <summary>
    /// 页EIA调用通知。
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageEIAInvokeNotify : InvokeNotify
    {
        /// <summary>
        /// Notify家族标识。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY = "PageEIAInvokeNotify";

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
        /// 交互。
        /// </summary>
        [JsonProperty]
        public String Interaction = FIELD_STRING_EMPTY;

        /// <summary>
        /// EIA信息文本。
        /// </summary>
        [JsonProperty]
        public String EIAInfoText = FIELD_STRING_EMPTY;
        
        /// <summary>
        /// 构造函数。
        /// </summary>
        public PageEIAInvokeNotify()
        {

        }

        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="page">页。</param>
        /// <param name="item">项。</param>
        /// <param name="interaction">交互。</param>
        /// <param name="eiaInfoText">EIA信息文本。</param>
        public PageEIAInvokeNotify(String page, String item, String interaction, String eiaInfoText)
            : this()
        {
            // All four fields start as the base class's FIELD_STRING_EMPTY and are then
            // overwritten here, with null if null is passed.
            Page = page;
            Item = item;
            Interaction = interaction;
            EIAInfoText = eiaInfoText;
        }
    }
}

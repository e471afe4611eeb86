/*
 * Family marker for page display messages, with the state names add, update and delete. It shares
 * its family string with PageDisplayViewInvokeNotify and declares no serialized fields of its own.
 * The protected state attribute name is available to derived classes.
 */
using System;
using Newtonsoft.Json;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    /// <summary>
    /// 页显示调用通知。
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageDisplayInvokeNotify : InvokeNotify
    {
        /// <summary>
        /// Notify家族标识。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY =
            TelleRio.SubSystem.CBT.Model.DisplayView.Operator.InvokeHelper.INVOKE_NOTIFY_FAMILY_PAGE_DISPLAY;

        /// <summary>
        /// XML属性名 - 状态。
        /// </summary>
        protected const String XML_ATTR_NAME_STATE = "state";

        /// <summary>
        /// 状态 - 新增页。
        /// </summary>
        public const String STATE_PAGE_ADD = "add";

        /// <summary>
        /// 状态 - 更新页。
        /// </summary>
        public const String STATE_PAGE_UPDATE = "update";

        /// <summary>
        /// 状态 - 删除页。
        /// </summary>
        public const String STATE_PAGE_DELETE = "delete";

        /// <summary>
        /// 判断指定家族与其是否匹配。
        /// </summary>
        /// <param name="family">指定家族。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeNotify(String family)
        {
            // Ordinal, case-sensitive match against the family shared with
            // PageDisplayViewInvokeNotify; null never matches.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }
    }
}

/*
 * Family marker for page display messages, with the three page states add, update and delete. Its
 * family string is taken from InvokeHelper, the same source that PageDisplayInvokeNotify uses.
 */
using System;
using Newtonsoft.Json;

namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.Display.Notify
{
    /// <summary>
    /// 页显示视图调用通知。
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class PageDisplayViewInvokeNotify : InvokeNotify
    {
        /// <summary>
        /// Notify家族标识。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY =
            TelleRio.SubSystem.CBT.Model.DisplayView.Operator.InvokeHelper.INVOKE_NOTIFY_FAMILY_PAGE_DISPLAY;

        /// <summary>
        /// 状态 - 新增页。
        /// </summary>
        public const string STATE_PAGE_ADD = "add";

        /// <summary>
        /// 状态 - 更新页。
        /// </summary>
        public const string STATE_PAGE_UPDATE = "update";

        /// <summary>
        /// 状态 - 删除页。
        /// </summary>
        public const string STATE_PAGE_DELETE = "delete";

        /// <summary>
        /// 判断指定家族与其是否匹配。
        /// </summary>
        /// <param name="family">指定家族。</param>
        /// <returns>是否匹配。</returns>
        public static bool MatchInvokeNotify(String family)
        {
            // Both this class and PageDisplayInvokeNotify take their family from
            // InvokeHelper.INVOKE_NOTIFY_FAMILY_PAGE_DISPLAY, so the same family string matches
            // here and there.
            return String.Equals(family, INVOKE_NOTIFY_FAMILY);
        }
    }
}

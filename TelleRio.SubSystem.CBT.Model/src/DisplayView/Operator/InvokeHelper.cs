using System;

namespace TelleRio.SubSystem.CBT.Model.DisplayView.Operator
{
    /// <summary>
    /// 显示视图与页脚本之间调用的共用常量。
    /// </summary>
    public static class InvokeHelper
    {
        /// <summary>
        /// Notify家族标识 - 页显示（页显示与页显示视图通知共用）。
        /// </summary>
        public const string INVOKE_NOTIFY_FAMILY_PAGE_DISPLAY = "PageDisplayInvokeNotify";
    }
}

/*
 * A confirmation message asking whether to leave the current section. One shared Default instance
 * returns the static DefaultContent text. DefaultContent is a public static field, so assigning it
 * changes what GetContent returns for every instance.
 */
using System;

using TelleRio.Biz.Model.InteropMessage;
using TelleRio.Biz.Contract;
using TelleRio.Biz.Model;

namespace TelleRio.SubSystem.CBT.TestingRun.InteropMessage.Extends
{
    /// <summary>
    /// 确认 - 确认结束部分
    /// </summary>
    public class TREndSectionConfirmInteropMessage : TRInteropMessageBase
    {
        public static String DefaultContent;
        private static TREndSectionConfirmInteropMessage _Default;
        public static TREndSectionConfirmInteropMessage Default { get => _Default; private set => _Default = value; }

        static TREndSectionConfirmInteropMessage()
        {
            // Set before Default is created, so the text is ready once the type is initialised.
            DefaultContent = "确定退出本部分?";
            Default = new TREndSectionConfirmInteropMessage();
        }

        /// <summary>
        /// Ignores any per-instance state and always returns the shared DefaultContent.
        /// </summary>
        public override String GetContent()
        {
            return DefaultContent;
        }
    }
}

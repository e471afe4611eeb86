/*
 * A notification message announcing that the test has ended. One shared Default instance returns
 * the static DefaultContent text. Because DefaultContent is public and static, reassigning it
 * alters GetContent for every instance.
 */
using System;

using TelleRio.Biz.Model.InteropMessage;
using TelleRio.Biz.Contract;
using TelleRio.Biz.Model;

namespace TelleRio.SubSystem.CBT.TestingRun.InteropMessage.Extends
{
    /// <summary>
    /// 通知 - 通知结束考试
    /// </summary>
    public class TREndTestingNotifyInteropMessage: TRInteropMessageBase
    {
        public static String DefaultContent;
        private static TREndTestingNotifyInteropMessage _Default;
        public static TREndTestingNotifyInteropMessage Default { get => _Default; private set => _Default = value; }

        static TREndTestingNotifyInteropMessage()
        {
            // Set before Default is created, so the text is ready as soon as the type is first
            // touched.
            DefaultContent = "考试结束";
            Default = new TREndTestingNotifyInteropMessage();
        }

        /// <summary>
        /// Returns the shared text, never instance data.
        /// </summary>
        public override String GetContent()
        {
            return DefaultContent;
        }        
    }
}

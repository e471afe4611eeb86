/*
 * Wraps an exception as an interop message. Its content is the exception's Message text, and its
 * caption stays the base class's empty string.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.InteropMessage.Extends
{
    public class TRExceptionInteropMessage : TRInteropMessageBase
    {
        private System.Exception __Ex = null;

        public System.Exception Ex
        {
            get { return __Ex; }
            set { __Ex = value; }
        }

        public TRExceptionInteropMessage(System.Exception ex)
        {
            Ex = ex;
        }

        /// <summary>
        /// Reads Ex.Message directly, so Ex must hold an exception when this is called.
        /// </summary>
        public override string GetContent()
        {
            return Ex.Message;
        }
    }
}

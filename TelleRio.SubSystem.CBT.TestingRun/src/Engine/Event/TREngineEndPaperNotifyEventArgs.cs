/*
 * Event argument with no data. Its static constructor creates a single shared Empty instance that
 * raisers can reuse instead of allocating a new one each time.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    public class TREngineEndPaperNotifyEventArgs : EventArgs
    {
        private static TREngineEndPaperNotifyEventArgs _Empty;

        public TREngineEndPaperNotifyEventArgs()
        {
        }

        /// <summary>
        /// Hides the inherited EventArgs.Empty; reach this one through this class name.
        /// </summary>
        public static TREngineEndPaperNotifyEventArgs Empty
        {
            get
            {
                return _Empty;
            }
            private set
            {
                _Empty = value;
            }
        }

        static TREngineEndPaperNotifyEventArgs()
        {
            Empty = new TREngineEndPaperNotifyEventArgs();
        }
    }
}

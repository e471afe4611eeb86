/*
 * Data-free event argument. The static constructor places one reusable instance in Empty, which
 * raisers can pass instead of allocating a new one.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    public class TREngineEndTestingNotifyEventArgs : EventArgs
    {
        private static TREngineEndTestingNotifyEventArgs _Empty;

        public TREngineEndTestingNotifyEventArgs()
        {
        }

        /// <summary>
        /// Typed as this class, hiding EventArgs.Empty, so code must name this class to get it.
        /// </summary>
        public static TREngineEndTestingNotifyEventArgs Empty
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

        static TREngineEndTestingNotifyEventArgs()
        {
            Empty = new TREngineEndTestingNotifyEventArgs();
        }
    }
}

/*
 * Event data with no payload that signals a page has finished loading; Empty is a shared
 * ready-made instance, like EventArgs.Empty.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    public class TREngineEndLoadPageNotifyEventArgs : EventArgs
    {
        public TREngineEndLoadPageNotifyEventArgs()
            : base() { }

        public static TREngineEndLoadPageNotifyEventArgs Empty { get; private set; }

        static TREngineEndLoadPageNotifyEventArgs()
        {
            Empty = new TREngineEndLoadPageNotifyEventArgs();
        }
    }
}

/*
 * Carries no data for the begin-load-page notification. The static constructor builds one shared
 * instance, exposed through Empty with a private setter, so raisers can pass it instead of
 * allocating new arguments.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    /// <summary>
    /// 通知方法(A) 事件参数
    /// </summary>
    public class TREngineBeginLoadPageNotifyEventArgs : EventArgs
    {
        public TREngineBeginLoadPageNotifyEventArgs()
            : base() { }
        private static TREngineBeginLoadPageNotifyEventArgs _empty;
        public static TREngineBeginLoadPageNotifyEventArgs Empty
        {
            get { return _empty; }
            private set { _empty = value; }
        }
        static TREngineBeginLoadPageNotifyEventArgs()
        {
            TREngineBeginLoadPageNotifyEventArgs.Empty = new TREngineBeginLoadPageNotifyEventArgs();
        }
    }
}

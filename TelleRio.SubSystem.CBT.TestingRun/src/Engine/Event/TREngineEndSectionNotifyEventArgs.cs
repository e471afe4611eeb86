/*
 * Carries no data for the end-section notification. The static constructor builds one shared
 * instance, exposed through Empty with a private setter, so raisers can pass it instead of
 * allocating new arguments.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    /// <summary>
    /// 通知方法(A) 事件参数
    /// </summary>
    public class TREngineEndSectionNotifyEventArgs : EventArgs
    {
        public TREngineEndSectionNotifyEventArgs()
            : base() { }
        private static TREngineEndSectionNotifyEventArgs _empty;
        public static TREngineEndSectionNotifyEventArgs Empty
        {
            get { return _empty; }
            private set { _empty = value; }
        }
        static TREngineEndSectionNotifyEventArgs()
        {
            TREngineEndSectionNotifyEventArgs.Empty = new TREngineEndSectionNotifyEventArgs();
        }
    }
}

/*
 * Defines the argument for the engine's begin-loading-paper notification; it carries no data, so
 * the single shared Empty instance can be passed instead of creating new ones.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    /// <summary>
    /// 引擎开始加载试卷通知事件参数
    /// </summary>
    public class TREngineBeginLoadPaperNotifyEventArgs : EventArgs
    {
        private static TREngineBeginLoadPaperNotifyEventArgs empty;

        /// <summary>
        /// C'tor
        /// </summary>
        public TREngineBeginLoadPaperNotifyEventArgs()
        {
        }

        /// <summary>
        /// 空白的参数实例
        /// </summary>
        public static TREngineBeginLoadPaperNotifyEventArgs Empty { get => empty; private set => empty = value; }

        static TREngineBeginLoadPaperNotifyEventArgs()
        {
            // Runs once before the type is first used, so Empty is never null when read, and its
            // private setter keeps outside code from replacing it.
            Empty = new TREngineBeginLoadPaperNotifyEventArgs();
        }
    }
}

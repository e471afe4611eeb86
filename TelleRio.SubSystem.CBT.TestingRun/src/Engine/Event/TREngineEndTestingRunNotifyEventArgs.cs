/*
 * Carries the arguments for the notice that a test engine run has ended: a flag saying whether the
 * end state is forced from the message, and that message itself. A shared Empty instance is built
 * once by the static constructor using the parameterless constructor, so it has ForceState true
 * and a null Message.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    /// <summary>
    /// 测试引擎执行结束通知消息参数
    /// </summary>
    public class TREngineEndTestingRunNotifyEventArgs : EventArgs
    {
        private bool forceState;
        /// <summary>
        /// 强制状态标志:是否根据<c>Message</c>强制指定测试结束状态
        /// </summary>
        public bool ForceState
        {
            get
            {
                return forceState;
            }
            set
            {
                forceState = value;
            }
        }

        private string message;
        /// <summary>
        /// 用于强制测试结束的原因消息内容
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TREngineEndTestingRunNotifyEventArgs()
        {
            // Only ForceState is set here, so a default instance asks to force the end state while
            // giving no reason text.
            this.ForceState = true;
        }

        /// <summary>
        /// 使用参数指定的参数进行初始化
        /// </summary>
        /// <param name="forceState">是否根据<paramref name="message"/>强制指定测试结束状态</param>
        /// <param name="message">用于强制测试结束的原因消息内容</param>
        public TREngineEndTestingRunNotifyEventArgs(bool forceState, string message)
        {
            this.ForceState = forceState;
            this.Message = message;
        }

        /// <summary>
        /// Empty holds one shared instance whose ForceState and Message have public setters, so a
        /// change made through Empty is seen by every later user of Empty.
        /// </summary>
        private static TREngineEndTestingRunNotifyEventArgs empty;
        /// <summary>
        /// 获取空消息参数
        /// </summary>
        public static TREngineEndTestingRunNotifyEventArgs Empty
        {
            get
            {
                return empty;
            }
            private set
            {
                empty = value;
            }
        }
        static TREngineEndTestingRunNotifyEventArgs()
        {
            Empty = new TREngineEndTestingRunNotifyEventArgs();
        }
    }
}

/*
 * Carry the RsyncResult of a failed synchronization to event handlers. One form is a plain
 * notification; the other derives from CancelEventArgs, so a handler can set Cancel before the
 * fault is handled.
 */
using System;
using System.ComponentModel;
using TelleRio.Tool.Rsync;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync
{
    /// <summary>
    /// 文件同步错误事件参数
    /// </summary>
    public class TRFileRsyncFaultEventArgs : EventArgs
    {
        public TRFileRsyncFaultEventArgs(RsyncResult result)
        {
            this.Result = result;
        }

        public RsyncResult Result { get; protected set; }
    }

    /// <summary>
    /// 文件同步错误发生前事件参数，可取消
    /// </summary>
    public class TRFileRsyncFaultBeginEventArgs : CancelEventArgs
    {
        public TRFileRsyncFaultBeginEventArgs(RsyncResult result)
        {
            this.Result = result;
        }

        public RsyncResult Result { get; protected set; }
    }
}

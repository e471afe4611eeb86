/*
 * Event data that tells handlers, by SID, which paper the engine has finished loading; the SID is
 * fixed at construction.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Engine.Event
{
    /// <summary>
    /// 引擎载入试卷完成事件参数：载入的试卷SID。
    /// </summary>
    public class TREngineEndLoadPaperNotifyEventArgs : EventArgs
    {
        public TREngineEndLoadPaperNotifyEventArgs(string paperSID)
        {
            PaperSID = paperSID;
        }

        public string PaperSID { get; protected set; }
    }
}

using System;

namespace TelleRio.Support.OS.Windows.Hook
{
    /// <summary>
    /// 钩子事件参数：WinMsg 为钩子消息的 lParam（键盘钩子时指向 KBDLLHOOKSTRUCT）；
    /// CallNext 为 false 时消息不再传给下一个钩子。
    /// </summary>
    public class WinHookEventArgs : EventArgs
    {
        public IntPtr WinMsg { get; protected set; }

        public bool CallNext { get; set; }

        public WinHookEventArgs(IntPtr winMsg)
        {
            this.WinMsg = winMsg;
            this.CallNext = true;
        }
    }
}

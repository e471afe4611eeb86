using System;

namespace TelleRio.Support.OS.Windows.Hook
{
    /// <summary>
    /// 系统钩子基类：安装/卸载键盘钩子，每个按键消息触发 KeyboardEvent，由订阅者决定是否传递。
    /// </summary>
    public abstract class WinHookBase
    {
        public event EventHandler<WinHookEventArgs> KeyboardEvent;

        public abstract void InstallKeyboardHook();

        public abstract void UninstallKeyboardHook();

        /// <summary>
        /// 触发键盘事件，返回消息是否传给下一个钩子。
        /// </summary>
        protected bool OnKeyboardEvent(IntPtr winMsg)
        {
            WinHookEventArgs e = new WinHookEventArgs(winMsg);
            if (this.KeyboardEvent != null)
            {
                this.KeyboardEvent(this, e);
            }
            return e.CallNext;
        }
    }
}

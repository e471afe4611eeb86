using System;
using System.Runtime.InteropServices;

namespace TelleRio.Support.OS.Windows.Keyboard
{
    /// <summary>
    /// 低级键盘钩子消息结构（KBDLLHOOKSTRUCT）。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KeyboardHookStruct
    {
        /// <summary>标志位 LLKHF_ALTDOWN：Alt 键按下。</summary>
        public const int LLKHF_ALTDOWN = 0x20;

        public int vkCode;
        public int scanCode;
        public int flags;
        public int time;
        public IntPtr dwExtraInfo;

        public static KeyboardHookStruct MakeFromWinMsg(IntPtr winMsg)
        {
            return (KeyboardHookStruct)Marshal.PtrToStructure(winMsg, typeof(KeyboardHookStruct));
        }
    }
}

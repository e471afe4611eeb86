using System.Windows.Forms;

namespace TelleRio.Support.OS.Windows.Keyboard
{
    /// <summary>
    /// 键盘过滤器：子类在 IsShielded 中组合下列系统快捷键判断。
    /// Alt 由消息标志判断，Ctrl 由当前修饰键状态判断。
    /// </summary>
    public abstract class WinKeyboardFilter
    {
        public abstract bool IsShielded(KeyboardHookStruct keyboardHookStruct);

        protected static bool IsKey(KeyboardHookStruct keyboardHookStruct, Keys key)
        {
            return keyboardHookStruct.vkCode == (int)key;
        }

        protected static bool IsAltDown(KeyboardHookStruct keyboardHookStruct)
        {
            return (keyboardHookStruct.flags & KeyboardHookStruct.LLKHF_ALTDOWN) != 0;
        }

        protected static bool IsCtrlDown()
        {
            return (Control.ModifierKeys & Keys.Control) == Keys.Control;
        }

        public bool Is_Window(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.LWin) || IsKey(k, Keys.RWin);
        }

        public bool Is_Alt_Tab(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.Tab) && IsAltDown(k);
        }

        public bool Is_Alt_Esc(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.Escape) && IsAltDown(k);
        }

        public bool Is_Alt_F4(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.F4) && IsAltDown(k);
        }

        public bool Is_Alt_Space(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.Space) && IsAltDown(k);
        }

        public bool Is_Ctrl_Esc(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.Escape) && IsCtrlDown();
        }

        public bool Is_Ctrl_Space(KeyboardHookStruct k)
        {
            return IsKey(k, Keys.Space) && IsCtrlDown();
        }

        public bool Is_Ctrl_Shift(KeyboardHookStruct k)
        {
            return (IsKey(k, Keys.LShiftKey) || IsKey(k, Keys.RShiftKey) || IsKey(k, Keys.ShiftKey)) && IsCtrlDown();
        }
    }
}

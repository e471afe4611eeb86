/*
 * Embeds an external top-level window, given by its handle, inside a Windows Forms control. It
 * records the window's style, makes the control its parent, replaces the style with a bare visible
 * style, and sizes the window to fill the control. A handler on the control's SizeChanged keeps
 * the window filling the control while it is embedded. Releasing the window restores the recorded
 * style and returns it to the desktop. The embed flag is the state every path checks, and the
 * style must be read before it is overwritten. Win32 calls go through proxies that skip empty
 * handles and swallow exceptions.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TelleRio.SubSystem.CBT.Presentation.VM.Util
{
    public class ControlEmbed : IDisposable
    {
#region Const/Static Property of Class
        private static readonly IntPtr EmptyHandle = IntPtr.Zero;

        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to read and write the window style.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int GWL_EXSTYLE = -20;

        private const int GWLP_HINSTANCE = -6;
        private const int GWLP_ID = -12;
        private const int GWLP_USERDATA = -21;
        private const int GWLP_WNDPROC = -4;
        
        /// <summary>
        /// This is the only bit written when the border is hidden. The window stays visible but
        /// loses its caption, frame and every other style bit.
        /// </summary>
        private const long WS_VISIBLE = (0x10000000L);
        private const int WS_CHILD = 0x40000000;
        private const int WS_EX_MDICHILD = 0x00000040;

        private const int WM_CLOSE = 0x0010;

        private const int SWP_NOOWNERZORDER = 0x0200;
        private const int SWP_NOREDRAW = 0x0008;
        private const int SWP_NOZORDER = 0x0004;
        private const int SWP_SHOWWINDOW = 0x0040;
        private const int SWP_FRAMECHANGED = 0x0020;
        private const int SWP_NOACTIVATE = 0x0010;
        private const int SWP_ASYNCWINDOWPOS = 0x4000;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOSIZE = 0x0001;

        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_NORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_MAXIMIZE = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_SHOW = 5;
        private const int SW_MINIMIZE = 6;
        private const int SW_SHOWMINNOACTIVE = 7;
        private const int SW_SHOWNA = 8;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        private const int SW_MAX = 10;
#endregion

#region Class
        /// <summary>
        /// Holds the style read before embedding. int.MinValue means no style has been captured
        /// yet.
        /// </summary>
        private class WndState
        {
            public long GWL_STYLE_VALUE;
            
            public WndState()
            { GWL_STYLE_VALUE = int.MinValue; }
            public WndState(long gwlStyleValue)
            { GWL_STYLE_VALUE = gwlStyleValue; }
        }
        /// <summary>
        /// Pairs the child handle with its captured style. It starts with an empty handle and an
        /// uncaptured style.
        /// </summary>
        private class WndInfo
        {
            public IntPtr Handle;
            public WndState State;
            public WndInfo()
            { 
                Handle = EmptyHandle;
                State = new WndState();
            }
        }
        /// <summary>
        /// Wraps the host control. Its accessors return EmptyHandle or int.MinValue when no control
        /// is set, so callers check ExistsControl first.
        /// </summary>
        private class WndContainer
        {
            public Control Control;
            public WndContainer()
            { Control = null; }
            public bool ExistsControl()
            { return Control != null; }
            public IntPtr GetHandle()
            { return ExistsControl() ? Control.Handle : EmptyHandle; }
            public int GetWidth()
            { return ExistsControl() ? Control.Width : int.MinValue; }
            public int GetHeight()
            { return ExistsControl() ? Control.Height : int.MinValue; }
        }
#endregion

#region P/Invoke
        [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetWindowThreadProcessId",
                   ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern Int64 GetWindowThreadProcessId(Int64 hWnd, Int64 lpdwProcessId);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "SetParent")]
        private static extern Int64 SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetWindowLongA")]
        private static extern Int64 GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr32(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern IntPtr SetWindowLongPtr64(HandleRef hWnd, int nIndex, Int64 dwNewLong);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "SetWindowPos")]
        private static extern Int64 SetWindowPos(IntPtr hwnd, Int64 hWndInsertAfter, Int64 x, Int64 y,
                                                 Int64 cx, Int64 cy, Int64 wFlags);
        
        [DllImport("user32.dll", SetLastError = true, EntryPoint = "MoveWindow")]
        private static extern bool MoveWindow(IntPtr hwnd, int x, int y, int cx, int cy, bool repaint);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "PostMessageA")]
        private static extern bool PostMessage(IntPtr hwnd, UInt32 Msg, UInt32 wParam, UInt32 lParam);
 
        [DllImport("user32.dll", SetLastError = true, EntryPoint = "GetParent")]
        private static extern IntPtr GetParent(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true, EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
#endregion

        private WndContainer wndContainer;
        private WndInfo wndChild;

#region CTOR
        /// <summary>
        /// The wrappers are created before the properties are assigned because both setters read
        /// them. A null container throws ArgumentNullException. The child is not embedded until
        /// Embed is called.
        /// </summary>
        public ControlEmbed(Control container, IntPtr hwndChild)
        {
            wndContainer = new WndContainer();
            wndChild = new WndInfo();
            embedFlag = false;

            Container = container;
            HWndChild = hwndChild;
        }
#endregion

#region Handle
        private static bool IsHandleEmpty(IntPtr handle)
        { return handle == IntPtr.Zero; }
#endregion

#region Wnd API
        /// <summary>
        /// Chooses by pointer size. A 32-bit process calls SetWindowLong with the value narrowed by
        /// Convert.ToInt32, which throws OverflowException outside the int range. A 64-bit process
        /// passes the full value to SetWindowLongPtr.
        /// </summary>
        public static IntPtr SetWindowLong(HandleRef hWnd, int nIndex, Int64 dwNewLong)
        {
            if (IntPtr.Size == 4)
            { return SetWindowLongPtr32(HandleRef.ToIntPtr(hWnd), nIndex, Convert.ToInt32(dwNewLong)); }
            else
            { return SetWindowLongPtr64(hWnd, nIndex, dwNewLong); }
        }
#endregion

#region WndProxy
        private static void SetWndParentProxy(IntPtr hwndChild, IntPtr hwndContainer)
        {
            // An empty child handle is ignored. An empty container handle passed to SetParent
            // makes the desktop the parent.
            if (IsHandleEmpty(hwndChild)) return;

            try
            {
                SetParent(hwndChild, hwndContainer);
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// A null container maps to EmptyHandle, which is how UnEmbedChildHandle detaches the
        /// window.
        /// </summary>
        private static void SetWndParentProxy(WndInfo wndChild, WndContainer wndContainer)
        {
            Debug.Assert(wndChild != null);
            SetWndParentProxy(
                wndChild.Handle,
                wndContainer != null ? wndContainer.GetHandle() : EmptyHandle);
        }

        /// <summary>
        /// Skips the call when the child handle is empty or no container control is set. The
        /// container's handle travels as the HandleRef wrapper, while the child's handle is the
        /// window whose style changes.
        /// </summary>
        private static void SetWndStyleValueProxy(WndInfo wndChild, WndContainer wndContainer, long styleValue)
        {
            Debug.Assert(wndChild != null);
            Debug.Assert(wndContainer != null);

            if (IsHandleEmpty(wndChild.Handle)) return;
            if (!wndContainer.ExistsControl()) return;

            SetWindowLong(new HandleRef(wndContainer.GetHandle(), wndChild.Handle), GWL_STYLE, styleValue);
        }
        /// <summary>
        /// Returns int.MinValue for an empty handle, the same marker WndState uses for an
        /// uncaptured style.
        /// </summary>
        private static long GetWndStyleValueProxy(WndInfo wndChild)
        {
            Debug.Assert(wndChild != null);

            if (IsHandleEmpty(wndChild.Handle)) return int.MinValue;

            return (int)GetWindowLong(wndChild.Handle, GWL_STYLE);
        }

        /// <summary>
        /// With visible true, this writes back the captured style. With visible false, it writes
        /// only WS_VISIBLE. Exceptions, including OverflowException from narrowing, are swallowed,
        /// so a failed change leaves the window as it was and reports nothing.
        /// </summary>
        private static void SetWndBorderVisibleProxy(WndInfo wndChild, WndContainer wndContainer, bool visible)
        {
            try
            {
                if (visible)
                {
                    SetWndStyleValueProxy(wndChild, wndContainer, wndChild.State.GWL_STYLE_VALUE);
                }
                else
                {
                    SetWndStyleValueProxy(wndChild, wndContainer,
                            WS_VISIBLE);
                }
            }
            catch (System.Exception) { }
        }
        
        /// <summary>
        /// Moves the child to the container's top-left corner at the container's size and repaints
        /// it. For example, an 800×600 panel gives the child position (0,0) and size 800×600.
        /// </summary>
        private static void SetWndRectFillProxy(WndInfo wndChild, WndContainer wndContainer)
        {
            Debug.Assert(wndChild != null);
            Debug.Assert(wndContainer != null);

            if (IsHandleEmpty(wndChild.Handle)) return;
            if (!wndContainer.ExistsControl()) return;

            try
            {
                MoveWindow(wndChild.Handle, 00, 00,
                        wndContainer.GetWidth(), wndContainer.GetHeight(), true);

            }
            catch (System.Exception) { }
        }
#endregion

#region Property
        public Control Container
        {
            get { return wndContainer.Control; }

            // The previous control is unhooked before the new one is hooked. Only the current
            // container then drives resizing, and the old control keeps no reference to this
            // object.
            protected set
            {
                if (value == null)
                    throw new ArgumentNullException();

                if (wndContainer.Control != null)
                    wndContainer.Control.SizeChanged -= OnContainerSizeChanged;
                
                wndContainer.Control = value;
                wndContainer.Control.SizeChanged += OnContainerSizeChanged;
            }
        }

        public IntPtr HWndChild
        {
            get
            { return wndChild.Handle; }

            // An embedded window is released before its handle is replaced, so it is not left
            // borderless inside the panel. The new handle is not embedded until Embed is called.
            set
            {
                if (!IsHandleEmpty(wndChild.Handle) && IsEmbedChildHandle())
                    UnEmbedChildHandle();

                wndChild.Handle = value;
            }
        }
#endregion

#region Event
        /// <summary>
        /// Resizes only while embedded. A released window keeps its own size.
        /// </summary>
        protected void OnContainerSizeChanged(Object sender, EventArgs e)
        {
            if (IsEmbedChildHandle())
                SetWndRectFillProxy(wndChild, wndContainer);
        }
#endregion

#region Embed
        /// <summary>
        /// True only between EmbedChildHandle and UnEmbedChildHandle. Every public path checks it,
        /// so neither method runs twice in a row.
        /// </summary>
        private bool embedFlag;
        protected bool IsEmbedChildHandle()
        { return embedFlag; }
        
        protected void EmbedChildHandle()
        {
            Debug.Assert(!IsHandleEmpty(wndChild.Handle));
            Debug.Assert(true);
            Debug.Assert(!embedFlag);

            // The style is read before anything changes. Reading it afterwards would save the bare
            // style, and restoring would not bring the border back.
            wndChild.State.GWL_STYLE_VALUE = (int)GetWindowLong(wndChild.Handle, GWL_STYLE);
            SetWndParentProxy(wndChild, wndContainer);
            SetWndBorderVisibleProxy(wndChild, wndContainer, false);
            // Fitting runs after reparenting so the position (0,0) is relative to the container.
            SetWndRectFillProxy(wndChild, wndContainer);
            embedFlag = true;
        }

        protected void UnEmbedChildHandle()
        {
            Debug.Assert(!IsHandleEmpty(wndChild.Handle));
            Debug.Assert(true);
            Debug.Assert(embedFlag);

            // The style is restored before detaching, so the window returns to the desktop with
            // its frame. This needs the container control to be set, because SetWndStyleValueProxy
            // skips the call otherwise.
            SetWndBorderVisibleProxy(wndChild, wndContainer, true);
            SetWndParentProxy(wndChild, null);
            embedFlag = false;
        }
#endregion

        public bool IsEmbed()
        { return IsEmbedChildHandle(); }
        /// <summary>
        /// Embed and UnEmbed are safe to call repeatedly; each acts only when the flag says it has
        /// work to do.
        /// </summary>
        public void Embed()
        {
            if (!IsEmbedChildHandle())
                EmbedChildHandle();
        }
        public void UnEmbed()
        {
            if (IsEmbedChildHandle())
                UnEmbedChildHandle();
        }

        /// <summary>
        /// Releases the window first, while the container is still set, then unhooks the resize
        /// handler. The external window is left running; nothing here closes it.
        /// </summary>
        public void Dispose()
        {
            if (IsEmbedChildHandle()) UnEmbedChildHandle();
            
            if (wndContainer.Control != null)
                wndContainer.Control.SizeChanged -= OnContainerSizeChanged;
        }
    }
}

/*
 * Finds, by title, the host desktop window that shows a VirtualBox machine, using Win32 window
 * calls. GetHandle builds the caption from the machine name and the current view context's caption
 * formats, then polls FindWindow for up to about ten seconds. The protected helpers retry either
 * an exact-title FindWindow or an EnumWindows walk that tests each window title against a regular
 * expression.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;

namespace TelleRio.Support.VirtualMachine.VirtualBox
{
    public class VBoxVirtualMachineView : IVirtualMachineView
    {
        [DllImport("User32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        //回调函数，函数地址作为参数传到这个函数中去
        public delegate bool EnumWindowsProcHandler(int hWnd, int lParam);

        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        static extern IntPtr EnumWindows(EnumWindowsProcHandler ewp, int lParam);

        [DllImport("user32.dll", EntryPoint = "GetWindowText")]
        static extern int GetWindowText(int hWnd, StringBuilder title, int size);//取出窗口的标题

        [DllImport("user32.dll", EntryPoint = "IsWindowVisible")]
        static extern bool IsWindowVisible(int hWnd);//判断窗口是否可见

        [DllImport("user32.dll", EntryPoint = "GetWindowTextLength")] //失败时返回数据0,,成功时返回数据为字符的长度。
        static extern int GetWindowTextLength(int hWnd);


        /// <summary>
        /// Adding one to the length leaves room for the terminating null, e.g. a 12-character title
        /// needs a 13-character buffer. A window with no title, or a failed call, gives an empty
        /// string.
        /// </summary>
        public static String GetWindowTextByHWnd(int hWnd)
        {
            int len = GetWindowTextLength(hWnd) + 1;//用len返回标题的长度。
            StringBuilder caption = new StringBuilder(len);
            GetWindowText(hWnd, caption, len);
            return caption.ToString();
        }

        #region members

        private String vmName;
        #endregion

        public VBoxVirtualMachineView(String vmName)
        {
            this.VMName = vmName;
        }

        public String VMName
        {
            get
            {
                return this.vmName;
            }
            set
            { 
                this.vmName = value;
            }
        }

        protected IntPtr FindWindowByPattern(String regularPattern, Int32 repeatCount = 100, Int32 repeatInterval = 0)
        {
            Regex regex = new Regex(regularPattern);
            IntPtr matchedHandle = IntPtr.Zero;

            // Returns false when the title matches, which makes EnumWindows stop its walk at the
            // first matching window; returning true lets the walk continue.
            bool enumerateProbeCallback(int hWnd, int lParam)
            {
                int len = VBoxVirtualMachineView.GetWindowTextLength(hWnd) + 1;
                StringBuilder caption = new StringBuilder(len);
                VBoxVirtualMachineView.GetWindowText(hWnd, caption, len);

                String windowText = GetWindowTextByHWnd(hWnd);
                Boolean isMatch = regex.IsMatch(windowText);
                if (isMatch)
                {
                    matchedHandle = new IntPtr(hWnd);
                }

                return !isMatch;
            };

            Int32 count = 1;//重试次数为100次  
            // Runs at most repeatCount walks, counting from 1 up to repeatCount. It sleeps
            // repeatInterval ms after each miss when that value is positive, so with the default
            // interval of 0 the 100 tries run back to back.
            for (;  !(count > repeatCount);  ++count)
            {
                EnumWindowsProcHandler searchVMWindowFunc = enumerateProbeCallback;
                EnumWindows(searchVMWindowFunc, 0);
                IntPtr handle = matchedHandle;
                if (handle != IntPtr.Zero)  //判断找到的句柄是否为空  
                {
                    return handle;
                }
                else
                {
                    if (repeatInterval > 0)
                    {
                        Thread.Sleep(repeatInterval);
                    }
                }
            }

            return IntPtr.Zero;
        }

        protected IntPtr FindWindowByText(String text, Int32 repeatCount = 100, Int32 repeatInterval = 0)
        {
            Int32 count = 1;//重试次数为100次  
            // Tries FindWindow with the exact title at most repeatCount times, pausing
            // repeatInterval ms between misses when that value is positive. IntPtr.Zero means no
            // try found the window.
            for (; !(count > repeatCount); ++count)
            { 
                IntPtr handle = FindWindow(null, text);
                if (handle != IntPtr.Zero)  //判断找到的句柄是否为空  
                {
                    return handle;
                }
                else
                {
                    if (repeatInterval > 0)
                    {
                        Thread.Sleep(repeatInterval);
                    }
                }
            }

            return IntPtr.Zero;
        }

        public IntPtr GetHandle()
        {
            //注意：该假定容错性差
            VBoxVMViewContext context = VBoxVMViewContext.GetValidCurrent();
            Int32 count = 0;
            // Every caption format is tried in each round, and up to 101 rounds are each followed
            // by a 100 ms sleep, so a missing window costs about ten seconds before IntPtr.Zero
            // comes back; with no caption formats it comes back at once.
            while (context.VBoxVMViewCaptionFormats.Count > 0 && count <= 100) //<=100次 = 最多等待10秒
            {
                foreach (String format in context.VBoxVMViewCaptionFormats)
                {
                    // Each format gets the machine name at its {0} placeholder, e.g. the format "{0}
                    // [Running]" with the name Win7 gives "Win7 [Running]".
                    String text = String.Format(format, this.VMName);
                    IntPtr handle = FindWindow(null, text);
                    if (handle != IntPtr.Zero)
                    {
                        return handle;
                    }
                }
                Thread.Sleep(100);
                ++count;
            }

            return IntPtr.Zero;
        }
    }
}

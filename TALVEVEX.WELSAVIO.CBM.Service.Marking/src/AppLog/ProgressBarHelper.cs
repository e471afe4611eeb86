using System;
using System.Diagnostics;

namespace TALVEVEX.WELSAVIO.CBM.AppLog
{
    /// <summary>
    /// 评卷进度: the result generator adds to nowProgress and asks for the message to be shown;
    /// a host that shows a bar listens to ProgressChanged.
    /// </summary>
    public static class ProgressBarHelper
    {
        public static int nowProgress;

        public static event Action<int> ProgressChanged;

        public static void SetProgressBarMessage()
        {
            Trace.WriteLine(string.Format("评卷进度 {0}", nowProgress));
            ProgressChanged?.Invoke(nowProgress);
        }
    }

    /// <summary>
    /// 评卷日志: one timestamped line per entry, to the trace listeners.
    /// </summary>
    public class CBTLogWriter
    {
        private static readonly CBTLogWriter instance = new CBTLogWriter();

        public static CBTLogWriter GetInstance()
        {
            return instance;
        }

        public void WriteTextLog(string text)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, text));
        }
    }
}

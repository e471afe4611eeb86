/*
 * Logger that writes one line per message to System.Diagnostics.Trace with a timestamp, level and
 * class name, plus a factory that creates one logger per class name.
 */
using System;
using System.Diagnostics;

namespace TALVEVEX.DorsaLin.Log.Imp
{
    /// <summary>
    /// 写到System.Diagnostics.Trace的日志(由配置的TraceListener输出)
    /// </summary>
    public class TraceLogger : ILogger
    {
        private readonly string logClass;

        public TraceLogger(string logClass)
        {
            this.logClass = logClass;
        }

        public void Debug(string message, params object[] args) { Write("DEBUG", message, args); }

        public void Info(string message, params object[] args) { Write("INFO", message, args); }

        public void Warning(string message, params object[] args) { Write("WARN", message, args); }

        public void Error(string message, params object[] args) { Write("ERROR", message, args); }

        public void Fatal(string message, params object[] args) { Write("FATAL", message, args); }

        private void Write(string level, string message, object[] args)
        {
            // Formatting happens only when args are given, so a message with braces and no args is
            // written unchanged; with args, unmatched braces make string.Format throw.
            string text = args != null && args.Length > 0 ? string.Format(message, args) : message;
            // The timestamp uses local time in 24-hour format.
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + level + " [" + logClass + "] " + text);
        }
    }

    public class TraceLoggerFactory : ILoggerFactory
    {
        public ILogger Create(string logClass)
        {
            return new TraceLogger(logClass);
        }
    }
}

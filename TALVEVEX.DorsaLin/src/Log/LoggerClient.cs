/*
 * Hands out a new logger on each call from a static factory set to the Trace-based factory.
 */
using TALVEVEX.DorsaLin.Log.Imp;

namespace TALVEVEX.DorsaLin.Log
{
    /// <summary>
    /// 取得日志对象
    /// </summary>
    public class LoggerClient
    {
        private static ILoggerFactory factory = new TraceLoggerFactory();

        public static ILogger GetLogger(string logClass)
        {
            return factory.Create(logClass);
        }
    }
}

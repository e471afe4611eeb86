/*
 * Extension methods that write log entries and upper-case strings. Each logging method reads the
 * stack one frame up to get the calling class, method and source line, builds a header from them
 * and writes it to InitInfo.LogRunning or InitInfo.LogOperation; the LogImpl they extend is never
 * read. InitInfo.Config_LogType gates the operation and running-info entries, while debug entries
 * and exception logs are written whatever its value. _Log builds its text and passes it to the
 * three-argument _RunningDebugLog. _ToUpper is the null-tolerant upper-casing used for
 * case-insensitive comparisons.
 */
using System;
using log4net.Core;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace TALVEVEX.WELSAVIO.OE.Common
{
  public static class FeatureExtent
    {
        //日志相关的静态扩展方法开始
        /// <summary>
        /// 记录详细异常日志的静态扩展方法(根据application配置，吧日志写入到听的文件中)
        /// </summary>
        /// <param name="ex"></param>
        public static void _Log(this Exception ex)
        {
            //获取调用此方法的类名及方法名(获取堆栈信息)
            var st = new StackTrace(true);//创建堆栈跟踪对象
            // Frame 0 is _Log itself, so frame 1 is the method that called it; calling _Log
            // through another helper would log that helper instead.
            var sf = st.GetFrame(1);//获取调用这个方法的Frame信息
            MethodBase mb = sf.GetMethod();//获取调用者的方法信息对象
            var fullClassName = mb.DeclaringType.FullName;//获取调用方法所在的类名
            var methodName = mb.Name;//获取调用方法(即调用时方法)
            var lineNumber = st.GetFrame(1).GetFileLineNumber();//获取方法寄出调用处的源代码行号(注意：根据机器情况：Debug-x64生成，看到的行号出现偏差)
            var programFile = "类名及方法：" + fullClassName + @"\" + methodName + "   " + "第" + lineNumber + "行" + "\r\n";
            //日志内容
            var logContent = "错误信息：" + ex.Message + "\r\n";
            // Only the exception's own stack trace is logged; any inner exception's message and
            // trace are not included.
            var logStackTraceContent = "堆栈信息：" + ex.StackTrace;
            //记录日志
            InitInfo.LogRunning._RunningDebugLog(programFile, logContent, logStackTraceContent);
        }
        /// <summary>
        /// 记录操作类型日志的静态扩展方法(根据application配置，吧日志写入到听的文件中)
        /// </summary>
        /// <param name="logImpl"></param>
        /// <param name="operationType"></param>
       public static void _OperationInfoLog(this LogImpl logImpl, string operationType)
       {
           // Operation entries are written only when the setting is "2"; any other value,
           // including null, silently skips them.
           if (InitInfo.Config_LogType == "2")
           {
               //获取调用此方法的类名及方法名(获取堆栈信息)
               var st = new StackTrace(true);//创建堆栈跟踪对象
               var sf = st.GetFrame(1);//获取调用这个方法的Frame信息
               MethodBase mb = sf.GetMethod();//获取调用者的方法信息对象
               var fullClassName = mb.DeclaringType.FullName;//获取调用方法所在的类名
               var methodName = mb.Name;//获取调用方法(即调用时方法)
               var lineNumber = st.GetFrame(1).GetFileLineNumber();//获取方法寄出调用处的源代码行号(注意：根据机器情况：Debug-x64生成，看到的行号出现偏差)
               var programFile = "类名及方法：" + fullClassName + @"\" + methodName + "   " + "第" + lineNumber + "行" + "\r\n";
               //日志内容
               var logContent = "操作类型：" + operationType;
               //记录日志
               InitInfo.LogOperation.Info(programFile + logContent);
           }
       }
        /// <summary>
        /// 记录运行过程详细日志的静态扩展方法(根据application配置，吧日志写入到听的文件中)
        /// </summary>
        /// <param name="logImpl"></param>
        /// <param name="info"></param>
        public static void _RunningInfoLog(this LogImpl logImpl, string info)
        {
            // Running info is written for "1" or "2", so level "2" records both running and
            // operation entries.
            if (InitInfo.Config_LogType == "1" || InitInfo.Config_LogType == "2")
            {
                //获取调用此方法的类名及方法名(获取堆栈信息)
                var st = new StackTrace(true);//创建堆栈跟踪对象
                var sf = st.GetFrame(1);//获取调用这个方法的Frame信息
                MethodBase mb = sf.GetMethod();//获取调用者的方法信息对象
                var fullClassName = mb.DeclaringType.FullName;//获取调用方法所在的类名
                var methodName = mb.Name;//获取调用方法(即调用时方法)
                var lineNumber = st.GetFrame(1).GetFileLineNumber();//获取方法寄出调用处的源代码行号(注意：根据机器情况：Debug-x64生成，看到的行号出现偏差)
                var programFile = "类名及方法：" + fullClassName + @"\" + methodName + "   " + "第" + lineNumber + "行" + "\r\n";
                //日志内容
                var logContent = "日志内容：" + info;
                //记录日志
                InitInfo.LogRunning.Info(programFile + logContent);
            }
        }
        /// <summary>
        /// 记录运行过程详细日志错误信息的静态扩展方法(根据application配置，吧日志写入到听的文件中)
        /// </summary>
        /// <param name="logImpl"></param>
        /// <param name="programFile"></param>
        /// <param name="content"></param>
        /// <param name="StackTraceContent"></param>
        public static void _RunningDebugLog(this LogImpl logImpl, string programFile, string content, string StackTraceContent)
       {
           //记录日志
           InitInfo.LogRunning.Debug(programFile + content + StackTraceContent);
       }
        /// <summary>
        /// 记录运行过程详细日志错误信息的静态扩展方法(根据application配置，吧日志写入到听的文件中)
        /// </summary>
        /// <param name="logImpl"></param>
        /// <param name="info"></param>
       public static void _RunningDebugLog(this LogImpl logImpl, string info)
       {
           //获取调用此方法的类名及方法名(获取堆栈信息)
           var st = new StackTrace(true);//创建堆栈跟踪对象
           // As in the other helpers, frame 1 is the caller of this method, not the caller of the
           // method being logged.
           var sf = st.GetFrame(1);//获取调用这个方法的Frame信息
           MethodBase mb = sf.GetMethod();//获取调用者的方法信息对象
           var fullClassName = mb.DeclaringType.FullName;//获取调用方法所在的类名
           var methodName = mb.Name;//获取调用方法(即调用时方法)
           var lineNumber = st.GetFrame(1).GetFileLineNumber();//获取方法寄出调用处的源代码行号(注意：根据机器情况：Debug-x64生成，看到的行号出现偏差)
           var programFile = "类名及方法：" + fullClassName + @"\" + methodName + "   " + "第" + lineNumber + "行" + "\r\n";
           //日志内容
           var logContent = "错误信息：" + info;
           //记录日志
           InitInfo.LogRunning.Debug(programFile + logContent);
        }

        //日志相关的静态扩展方法结束
        /// <summary>
        /// 转换为大写，并且处理空引用的情形。
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string _ToUpper(this string s)
        {
            // Returning an empty string lets callers compare values without null checks, so a null
            // GroupName or recipient simply never matches a non-empty name.
            if (s == null)
            {
                return "";
            }
            else
            {
                // string.ToUpper uses the current culture, so "talvevex" becomes "TALVEVEX" here,
                // but some letters can map differently under other cultures.
                return s.ToUpper();
            }
        }

    }
}

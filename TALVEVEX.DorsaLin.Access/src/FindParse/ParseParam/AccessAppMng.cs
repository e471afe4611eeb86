/*
 * Keeps one hidden Microsoft Access automation instance in a static field and hands the same
 * object to every caller until it is closed. GetAccessAppIns creates it on first use, and
 * CloseAccessApp quits it without saving and clears the field so that the next request starts a
 * new instance.
 */
using System;
using Microsoft.Office.Core;
using TALVEVEX.DorsaLin.Log;
using Microsoft.Office.Interop.Access;

namespace TALVEVEX.DorsaLin.Access.FindParse.ParseParam
{
    public class AccessAppMng
    {
        static ILogger log = LoggerClient.GetLogger("AccessAppMng");
        /// <summary>
        /// Shared by both methods: null means no instance exists yet or the last one was closed.
        /// </summary>
        static Microsoft.Office.Interop.Access.Application app = null;
        /// <summary>
        /// 构造函数
        /// </summary>
        private AccessAppMng()
        { 
        }

        /// <summary>
        /// Access 实例对象，如果首次创建，则创建Access对象，若果已经存在就返回，保证整个线程中
        /// 使用的Access对象为同一实例
        /// </summary>
        /// <returns></returns>
        public static Microsoft.Office.Interop.Access.Application GetAccessAppIns()
        {
            if (app == null)
            {
                app = new Microsoft.Office.Interop.Access.Application();
                // Forcing automation security off keeps macros and VBA in the databases opened
                // through this instance from running.
                app.AutomationSecurity = MsoAutomationSecurity.msoAutomationSecurityForceDisable;
                app.Visible = false;
            }

            return app;
        }

        /// <summary>
        /// 关闭Access应用程序
        /// </summary>
        public static void CloseAccessApp()
        {
            try
            {
                if (app != null)
                {
                    app.Application.Quit(AcQuitOption.acQuitSaveNone);
                }
            }
            catch(Exception exp)
            {
                log.Debug("关闭access发生错误,程序继续，错误信息:" + exp.Message);
            }
            // Cleared even when Quit throws, so the next GetAccessAppIns call creates a new
            // instance instead of returning a broken one.
            app = null;
        }
    }
}

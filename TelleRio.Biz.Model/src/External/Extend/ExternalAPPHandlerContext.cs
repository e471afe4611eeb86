using System;

namespace TelleRio.Biz.Model.External.Extend.Imp
{
    /// <summary>
    /// 外部交互应用处理器的运行上下文
    /// </summary>
    public static class ExternalAPPHandlerContext
    {
        /// <summary>
        /// 随程序发布的辅助应用（模拟器、Shell）所在的目录，默认为程序启动目录
        /// </summary>
        public static string _DirPath_AppStart = AppDomain.CurrentDomain.BaseDirectory;
    }
}

/*
 * Starts the simulator. It configures log4net, picks the candidate folder and makes sure that
 * folder holds a mailbox data file. It then logs the data path and runs the main OutlookUI window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TALVEVEX.WELSAVIO.OE.Common;

namespace TALVEVEX.WELSAVIO.OE
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            // 考生目录为空时使用程序所在目录
            InitInfo.StudentPath = string.IsNullOrWhiteSpace(InitInfo.Config_StudentPath) ? Application.StartupPath : InitInfo.Config_StudentPath;
            InitInfo.OEDataPath = Path.Combine(InitInfo.StudentPath, InitInfo.OEDataFile);
            // 考生目录中还没有邮箱数据时，从程序目录的初始数据复制一份
            if (!File.Exists(InitInfo.OEDataPath))
            {
                // The copy happens only when the file is absent, so a candidate's existing mailbox
                // data is kept across restarts.
                File.Copy(Path.Combine(Application.StartupPath, InitInfo.OEDataFile), InitInfo.OEDataPath);
            }
            InitInfo.LogRunning._RunningInfoLog("启动，邮箱数据：" + InitInfo.OEDataPath);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new OutlookUI());
        }
    }
}

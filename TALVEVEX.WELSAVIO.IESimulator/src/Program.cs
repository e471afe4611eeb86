/*
 * Starts the application by choosing a home folder and an image folder from the command-line
 * arguments or the config file. It stops with a message box if either folder is missing. Otherwise
 * it opens FrmMain with both paths.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace TALVEVEX.DorsaLin.IESimulator
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string path = Application.StartupPath;
            string homePath;
            string imagePath;
            // With no arguments both folders come from the config value, with one argument that
            // argument is both folders, and with two or more the first two are used and any others
            // are ignored.
            switch (args.Count())
            {
                case 0:
                    string templatePath = ConfigurationManager.AppSettings["HtmlPath"];
                    // An empty or whitespace-only setting falls back to the startup folder.
                    if (string.IsNullOrWhiteSpace(templatePath))
                    {
                        homePath = imagePath = path;
                    }
                    else
                    {
                        homePath = imagePath = templatePath;
                    }
                    break;
                case 1:
                    homePath = imagePath = args.First();
                    break;
                default:
                    homePath = args.First();
                    imagePath = args.ElementAt(1);
                    break;
            }
            // Each path is checked separately so the message names the exact missing folder, and
            // startup ends before any UI is created.
            if (!System.IO.Directory.Exists(homePath))
            {
                System.Windows.Forms.MessageBox.Show("不存在路径:" + homePath);
                return;
            }

            if (!System.IO.Directory.Exists(imagePath))
            {
                System.Windows.Forms.MessageBox.Show("不存在路径:" + imagePath);
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(homePath, imagePath));
        }
    }
}

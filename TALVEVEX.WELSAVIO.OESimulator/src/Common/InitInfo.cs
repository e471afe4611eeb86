/*
 * Holds the program-wide static settings and shared state. These are the XML node names of the
 * root, the five mail boxes and the default contact group; the attachment folder and extension;
 * the data file name and path; the IsEncode flag passed from data reads to data writes; and two
 * log4net loggers. StudentPath and OEDataPath start empty and are plain public fields, so they
 * must be assigned before attachment paths or the data file are used. The AppSettings values and
 * the loggers are fetched once, when the type is first used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using log4net;
using System.Windows.Forms;
using log4net.Core;




namespace TALVEVEX.WELSAVIO.OE.Common
{
    /// <summary>
    /// 初始化信息
    /// </summary>
    public class InitInfo
    {
        /// <summary>
        /// 附件文件夹
        /// </summary>
        public readonly static string OEAttach = "OEAttach";
        /// <summary>
        /// 附件文件扩展名
        /// </summary>
        public readonly static string OEAttachExt = ".attach";

        /// <summary>
        /// 获取附件完整路径
        /// </summary>
        public static string OEAttachFullPath
        {
            get
            {
                // Recomputed on every access, so a later change to StudentPath takes effect at
                // once. While StudentPath is still empty this gives the relative path "OEAttach",
                // resolved against the current directory.
                return Path.Combine(StudentPath, OEAttach);
            }
        }




        /// <summary>
        /// 根节点
        /// </summary>
        public readonly static string RootName = "Outlook";
        /// <summary>
        /// 收件箱
        /// </summary>
        public readonly static string InboxsName = "Inboxs";
        /// <summary>
        /// 发件箱
        /// </summary>
        public readonly static string OutboxsName = "Outboxs";
        /// <summary>
        /// 已发送邮件
        /// </summary>
        public readonly static string SendboxsName = "Sendboxs";
        /// <summary>
        /// 已删除邮件
        /// </summary>
        public readonly static string DeleteboxsName = "Deleteboxs";
        /// <summary>
        /// 草稿箱
        /// </summary>
        public readonly static string DraftboxsName = "Draftboxs";

        /// <summary>
        /// 存取字典的盒子
        /// </summary>
        private static Dictionary<string, string> _DicBoxs = null;

        /// <summary>
        /// 默认分组
        /// </summary>
        public readonly static string DefaultGroup = "DefaultGroup";



        /// <summary>
        /// 是否编码
        /// </summary>
        public static bool IsEncode = false;


        /// <summary>
        /// 取得盒子的键值对
        /// </summary>
        public static Dictionary<string, string> DicBoxs
        {
            get
            {
                // Built once on first access and then reused. It maps each of the five box node
                // names to its Chinese display name, keyed by the name fields above.
                if (_DicBoxs == null)
                {
                    _DicBoxs = new Dictionary<string, string>();
                    //添加英文,中文相的键值的元素
                    _DicBoxs.Add(InboxsName, "收件箱");
                    _DicBoxs.Add(OutboxsName, "发件箱");
                    _DicBoxs.Add(SendboxsName, "已发送邮件");
                    _DicBoxs.Add(DeleteboxsName, "已删除邮件");
                    _DicBoxs.Add(DraftboxsName, "草稿箱");
                }
                return _DicBoxs;
            }
        }

        /// <summary>
        /// 取得GUID
        /// </summary>
        public static string GetGUID()
        {
            // Format "N" gives 32 hex digits with no hyphens, upper-cased here. OutlookDAL uses
            // this value as the SID of each newly added mail.
            return Guid.NewGuid().ToString("N").ToUpper(); 
        }

        /// <summary>
        /// 阅读标记
        /// </summary>
        public readonly static string ReadStateFlag = "√";

        /// <summary>
        /// Base folder for attachments; it starts empty, and CommonHelper.GetAttachPath reaches it
        /// through OEAttachFullPath.
        /// </summary>
        public static string StudentPath = "";





        /// <summary>
        /// 邮箱数据文件
        /// </summary>
        public static string OEDataFile="oe.data";


        /// <summary>
        /// 数据文件的完整路径
        /// </summary>
        public static string OEDataPath="";

        /// <summary>
        /// 日志类型
        /// </summary>
        public static string Config_LogType = ConfigurationManager.AppSettings["LogType"];

        /// <summary>
        /// 考生目录（接受文件等）
        /// </summary>
        public static string Config_StudentPath = ConfigurationManager.AppSettings["StudentPath"];
        /// <summary>
        /// 运行正常日志器
        /// </summary>
        public static LogImpl LogRunning = (LogImpl)LogManager.GetLogger("Running");

        /// <summary>
        /// 操作异常日志器
        /// </summary>
        public static LogImpl LogOperation = (LogImpl)LogManager.GetLogger("Operation");

        /// <summary>
        /// 格式化时间
        /// </summary>
        public static string GetTimeString(DateTime dt)
        {
            // Fixed 24-hour pattern with seconds. OutlookDAL stores mail times in this form and
            // reads them back with DateTime.Parse.
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }

    }
}

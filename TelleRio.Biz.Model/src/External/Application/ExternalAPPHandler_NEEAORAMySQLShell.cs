/*
 * Controls a helper executable in ExternalAPPHandlerContext._DirPath_AppStart through command-line
 * verbs and through its .exe.config file. Init runs it with "init", and both final and reset run
 * it with "stopservice"; reset first blanks the dirPath_kswjj setting. ModifyAPPDocPath stores a
 * folder in that same setting and returns the old value. StartAPP accepts exactly the two command
 * ids that GetAPPCommandInfos lists and maps each one to a launch verb; any other id, including
 * the default null, throws.
 */
using System;
using System.IO;
using System.Xml;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.External.Extend.Imp;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  public class ExternalAPPHandler_NEEAORAMySQLShell : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_NEEAORAMySQLShell()
    {
    }

    /// <summary>
    /// 取得应用程序信息
    /// </summary>
    protected string GetExePath()
    {
      return Path.Combine(ExternalAPPHandlerContext._DirPath_AppStart,
                           "TALVEVEX.WELSAVIO.MySQLShell.exe");
    }

    protected string GetConfigPath()
    {
      return Path.Combine(ExternalAPPHandlerContext._DirPath_AppStart,
               "TALVEVEX.WELSAVIO.MySQLShell.exe.config");
    }

    /// <summary>
    /// 系统服务：重置
    /// </summary>
    public void ResetAPPEnvironment()
    {
      string configPath = GetConfigPath();
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.Load(configPath);
      // Reset and ModifyAPPDocPath both edit this same entry, so a reset undoes the folder set
      // earlier.
      XmlNode optionNode = xmlDoc.SelectSingleNode("configuration/appSettings/add[@key='dirPath_kswjj']");
      if (optionNode == null)
      {
        throw new ArgumentOutOfRangeException(@"configuration/appSettings/add[@key='dirPath_kswjj']");
      }
      // The setting is cleared and saved before the stop verb runs, so even if the stop call
      // fails, the setting is still left blank.
      optionNode.Attributes["value"].Value = string.Empty;
      xmlDoc.Save(configPath);

      string exePath = GetExePath();
      ProcessHelper.Execute(exePath, "stopservice");
    }

    /// <summary>
    /// 系统服务：准备
    /// </summary>
    public void InitAPPEnvironment()
    {
      //启动服务
      string exePath = GetExePath();
      // Setup uses Execute, unlike the ExecuteWithNotWait calls in StartAPP.
      ProcessHelper.Execute(exePath, "init");
    }

    /// <summary>
    /// 系统服务：终结
    /// </summary>
    public void FinalAPPEnvironment()
    {
      //关闭服务
      string exePath = GetExePath();
      ProcessHelper.Execute(exePath, "stopservice");
    }


    /// <summary>
    /// 启动应用程序
    /// </summary>
    public void StartAPP(string appCommandID = null)
    {
      // string.Equals compares ordinally and case-sensitively, so "LocalHost" is rejected.
      if (string.Equals(appCommandID, @"localhost"))
      {
        string exePath = GetExePath();
        ProcessHelper.ExecuteWithNotWait(exePath, "preview");
      }
      else if (string.Equals(appCommandID, @"mysqlconsole"))
      {
        string exePath = GetExePath();
        ProcessHelper.ExecuteWithNotWait(exePath, "console");
      }
      else
      {
        // This is also reached for null, since neither string.Equals call matches it.
        throw new ArgumentOutOfRangeException(@"appCommandID");
      }
    }

    /// <summary>
    /// 检测是否已安装
    /// </summary>
    public bool ValidateAPPInstall()
    {
      // No file check is made; the install is assumed.
      return true;
    }

    /// <summary>
    /// 设置默认的文档路径
    /// </summary>
    public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
    {
      dirPath_previous = string.Empty;
      string configPath = GetConfigPath();
      XmlDocument xmlDoc = new XmlDocument();
      xmlDoc.Load(configPath);
      // The same entry that ResetAPPEnvironment blanks, so a folder set here lasts only until the
      // next reset.
      XmlNode optionNode = xmlDoc.SelectSingleNode("configuration/appSettings/add[@key='dirPath_kswjj']");
      if (optionNode == null)
      {
        // When the entry is missing, the method throws with the XPath as the parameter name, and
        // the file is not saved.
        throw new ArgumentOutOfRangeException(@"configuration/appSettings/add[@key='dirPath_kswjj']");
      }
      // The earlier value is read before it is overwritten, so the previous path can be
      // reported back. The folder is written into the helper's config file, which the helper
      // must read at its next start to use it.
      dirPath_previous = optionNode.Attributes["value"].Value;
      optionNode.Attributes["value"].Value = dirPath;
      xmlDoc.Save(configPath);
    }
    /// <summary>
    /// 应用服务命令：统计
    /// </summary>
    public int GetAPPCommandCount()
    {
      // This must stay equal to the number of entries that GetAPPCommandInfos adds, which is
      // currently two.
      return 2;
    }

    /// <summary>
    /// 应用服务命令：枚举
    /// </summary>
    public BasicInfoList GetAPPCommandInfos()
    {
      BasicInfoList basicInfos = new BasicInfoList();
      // The first argument of each entry is an id that StartAPP recognises.
      basicInfos.AddBasicInfo(new BasicInfo(@"localhost", @"localhost"));
      basicInfos.AddBasicInfo(new BasicInfo(@"mysqlconsole", @"MySQL Console"));
      return basicInfos;
    }
  }
}

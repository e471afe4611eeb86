/*
 * Runs a helper executable found in ExternalAPPHandlerContext._DirPath_AppStart and gives it a
 * working folder by rewriting the StudentPath setting in its .exe.config. StartAPP and
 * ValidateAPPInstall both rely only on the executable file being present. The reset, init and
 * final steps are empty, and the handler exposes no commands.
 */
using System;
using System.IO;
using System.Xml;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.External.Extend.Imp;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  public class ExternalAPPHandler_NEEAMSOfficeOESimulator : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_NEEAMSOfficeOESimulator()
    {
    }

    /// <summary>
    /// 取得应用程序信息
    /// </summary>
    protected string GetExePath()
    {
      return Path.Combine(ExternalAPPHandlerContext._DirPath_AppStart,
               "TALVEVEX.WELSAVIO.OESimulator.exe");
    }

    protected string GetConfigPath()
    {
      // The config file sits next to the executable, with ".config" appended to its full file
      // name.
      string configPath = Path.Combine(ExternalAPPHandlerContext._DirPath_AppStart,
               "TALVEVEX.WELSAVIO.OESimulator.exe.config");
      return configPath;
    }

    /// <summary>
    /// 系统服务：重置
    /// </summary>
    public void ResetAPPEnvironment()
    {
      //empty
    }

    /// <summary>
    /// 系统服务：准备
    /// </summary>
    public void InitAPPEnvironment()
    {
      //empty
    }

    /// <summary>
    /// 系统服务：终结
    /// </summary>
    public void FinalAPPEnvironment()
    {
      //empty
    }


    /// <summary>
    /// 启动应用程序
    /// </summary>
    public void StartAPP(string appCommandID = null)
    {
      string exePath = GetExePath();
      // A missing helper executable makes StartAPP return silently instead of failing.
      if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
      {
        return;
      }
      ProcessHelper.ExecuteWithNotWait(exePath, "");
    }

    /// <summary>
    /// 检测是否已安装
    /// </summary>
    public bool ValidateAPPInstall()
    {
      string exePath = GetExePath();
      if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
      {
        return false;
      }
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
      // If the config file is absent or is not valid XML, Load throws and nothing is written.
      xmlDoc.Load(configPath);
      XmlNode optionNode = xmlDoc.SelectSingleNode("configuration/appSettings/add[@key='StudentPath']");
      if (optionNode == null)
      {
        // If the StudentPath entry is not found, the method throws with the XPath as the parameter
        // name, and the file is not saved.
        throw new ArgumentOutOfRangeException(@"configuration/appSettings/add[@key='StudentPath']");
      }
      // The earlier value is read before it is overwritten, so the previous path can be
      // reported back.
      dirPath_previous = optionNode.Attributes["value"].Value;
      optionNode.Attributes["value"].Value = dirPath;
      // For example, if StudentPath held "A" and dirPath is "B", the out value is "A" and the file
      // now stores "B".
      xmlDoc.Save(configPath);
    }

    /// <summary>
    /// 应用服务命令：统计
    /// </summary>
    public int GetAPPCommandCount()
    {
      return 0;
    }

    /// <summary>
    /// 应用服务命令：枚举
    /// </summary>
    public BasicInfoList GetAPPCommandInfos()
    {
      return BasicInfoList.Empty;
    }
  }
}

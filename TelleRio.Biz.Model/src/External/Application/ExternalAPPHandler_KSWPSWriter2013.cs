/*
 * Handles the application that AlneFenVersionHelper finds for WPSWriter at V2013. Launch and the
 * install check share one lookup of the executable and require the file to exist. Unlike the other
 * handlers that use this helper, it changes the document folder by writing a registry value
 * described by _Option_DocPath, and it returns the value that was there before. Reset ends
 * processes named by _processName, and no commands are listed.
 */
using System.IO;
using Microsoft.Win32;
using TelleRio.Biz.Model.External;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  /// <summary>
  /// 应用：金山WPS Writer 2013
  /// </summary>
  public class ExternalAPPHandler_KSWPSWriter2013 : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_KSWPSWriter2013()
    {
    }

    /// <summary>
    /// ModifyAPPDocPath reads only OptionFindPath and OptionName from this option; the other two
    /// constructor arguments are not read anywhere in this class.
    /// </summary>
    public static readonly ExternalAPPFamily.DocPathOption _Option_DocPath = new ExternalAPPFamily.DocPathOption
    (
      1,
      @"HKEY_CURRENT_USER\Software\Kingsoft\Office\6.0\wps\Application Settings",
      @"DocumentsPath",
      @"C:\Users\Administrator\Documents\"
    );

    public static readonly string _processName = "wps.exe";

    /// <summary>
    /// 系统服务：重置
    /// </summary>
    public void ResetAPPEnvironment()
    {
      ProcessHelper.KillProcess(_processName);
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
      string exePath = string.Empty;
      // An empty or nonexistent result makes StartAPP return silently.
      AlneFenVersionHelper.GetOffice(AlneFenVersionHelper.OfficeAppType.WPSWriter, AlneFenVersionHelper.AlneFenVersion.V2013, ref exePath);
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
      string exePath = string.Empty;
      AlneFenVersionHelper.GetOffice(AlneFenVersionHelper.OfficeAppType.WPSWriter, AlneFenVersionHelper.AlneFenVersion.V2013, ref exePath);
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
      // RegistryHelper sets the value named by OptionName under OptionFindPath to dirPath and
      // returns the value it held before through dirPath_previous, so the caller can put it back
      // later.
      RegistryHelper.SetStringValue(_Option_DocPath.OptionFindPath, _Option_DocPath.OptionName, dirPath, out dirPath_previous);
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

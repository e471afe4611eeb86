/*
 * Connects the program to the application that AlneFenVersionHelper finds for WPSSpreadsheets at
 * V2013. The path found by that lookup drives both launching and the install check, and each
 * requires the file to exist. Resetting ends processes named by _processName. Init, final and the
 * document-folder change do nothing, and the handler reports no commands.
 */
using System.IO;
using Microsoft.Win32;
using TelleRio.Biz.Model.External;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  /// <summary>
  /// 应用：金山WPS Spreadsheets 2013
  /// </summary>
  public class ExternalAPPHandler_KSWPSSpreadsheets2013 : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_KSWPSSpreadsheets2013()
    {
    }

    /// <summary>
    /// Read only by ResetAPPEnvironment, which uses it to pick the processes to end.
    /// </summary>
    public static readonly string _processName = "et.exe";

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
      // exePath is filled by reference; a blank value or a path to a file that is not there makes
      // StartAPP return without launching.
      AlneFenVersionHelper.GetOffice(AlneFenVersionHelper.OfficeAppType.WPSSpreadsheets, AlneFenVersionHelper.AlneFenVersion.V2013, ref exePath);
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
      AlneFenVersionHelper.GetOffice(AlneFenVersionHelper.OfficeAppType.WPSSpreadsheets, AlneFenVersionHelper.AlneFenVersion.V2013, ref exePath);
      // The same two conditions as StartAPP, so this answer predicts whether a start would launch
      // anything.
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
      // No setting is touched; the previous path comes back as an empty string.
      dirPath_previous = string.Empty;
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

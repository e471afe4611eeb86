/*
 * Drives an application whose location is looked up in the local-machine registry under _regPath.
 * StartAPP and ValidateAPPInstall make the same RegistryHelper lookup and then require the
 * resulting file to exist. A failed lookup makes StartAPP quietly do nothing and makes the check
 * return false. Reset ends processes named by _processName, and the remaining members are fixed
 * no-op answers.
 */
using System.IO;
using Microsoft.Win32;
using TelleRio.Biz.Model.External;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  /// <summary>
  /// 应用：Microsoft Visual Studio VB 6.0
  /// </summary>
  public class ExternalAPPHandler_MSVSVB6 : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_MSVSVB6()
    {
    }

    /// <summary>
    /// The registry key, the value name in _regPathKey and the file name in _exeName are the three
    /// inputs that RegistryHelper.TryGetSoftwarePath uses to produce exePath.
    /// </summary>
    public static readonly string _regPath = @"SOFTWARE\Microsoft\VisualStudio\6.0\Setup\Microsoft Visual Basic";

    public static readonly string _exeName = @"VB6.EXE";
    public static readonly string _regPathKey = @"ProductDir";
    /// <summary>
    /// Here the process name equals _exeName, so Reset targets the same file name that StartAPP
    /// launches.
    /// </summary>
    public static readonly string _processName = @"VB6.EXE";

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
      RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
      string exePath = string.Empty;
      // A false result leads into the empty branch, so an install that cannot be located ends
      // StartAPP with no launch and no exception.
      if (!RegistryHelper.TryGetSoftwarePath(localMachine, _regPath, _exeName, ref exePath, _regPathKey))
      {
        //empty;
      }
      else
      {
        // A registry entry can outlive the installed files, so the path is still checked on disk.
        if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
        {
          return;
        }
        ProcessHelper.ExecuteWithNotWait(exePath, "");
      }
    }

    /// <summary>
    /// 检测是否已安装
    /// </summary>
    public bool ValidateAPPInstall()
    {
      RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
      string exePath = string.Empty;
      if (!RegistryHelper.TryGetSoftwarePath(localMachine, _regPath, _exeName, ref exePath, _regPathKey))
      {
        return false;
      }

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

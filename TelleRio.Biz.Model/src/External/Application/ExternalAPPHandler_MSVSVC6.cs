/*
 * Manages an application located through the local-machine registry key _regPath, with _regPathKey
 * and _exeName passed to RegistryHelper.TryGetSoftwarePath to build the executable path. Both
 * launching and validation need that lookup to succeed and the file to exist. Reset ends processes
 * by _processName. The document folder is never changed, and the handler lists no commands.
 */
using System.IO;
using Microsoft.Win32;
using TelleRio.Support.Specification;
using TelleRio.Support.Functions;
using TelleRio.Biz.Model.External;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  /// <summary>
  /// 应用：Microsoft Visual Studio VC 6.0
  /// </summary>
  public class ExternalAPPHandler_MSVSVC6 : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_MSVSVC6()
    {
    }

    public static readonly string _regPath = @"SOFTWARE\Microsoft\VisualStudio\6.0\Setup";

    /// <summary>
    /// Unlike the other registry-based handlers, the file name here includes a subfolder, while
    /// _processName is a bare file name; Reset matches against the bare name.
    /// </summary>
    public static readonly string _exeName = @"MSDev98\Bin\MSDev.EXE";
    public static readonly string _regPathKey = @"VsCommonDir";
    public static readonly string _processName = @"MSDEV.EXE";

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
      RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
      // On a failed lookup the empty branch runs and StartAPP ends without launching or throwing.
      if (!RegistryHelper.TryGetSoftwarePath(localMachine, _regPath, _exeName, ref exePath, _regPathKey))
      {
        //empty;
      }
      else
      {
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
      string exePath = string.Empty;
      RegistryKey localMachine = Microsoft.Win32.Registry.LocalMachine;
      if (!RegistryHelper.TryGetSoftwarePath(localMachine, _regPath, _exeName, ref exePath, _regPathKey))
      {
        return false;
      }

      // A successful registry lookup is not enough; the file must also exist.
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
      // The previous path comes back as null here rather than an empty string.
      dirPath_previous = null;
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

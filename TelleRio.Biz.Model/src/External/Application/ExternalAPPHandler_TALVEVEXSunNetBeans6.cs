/*
 * Launches the executable at the path held in _EXEPath when that file exists, and reports the
 * application as installed on the same test. Reset ends processes named by _processName, which is
 * a different name from the launched file. The other members are fixed no-op answers.
 */
using System.IO;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  public class ExternalAPPHandler_TALVEVEXSunNetBeans6 : IExternalAPPHandler
  {
    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_TALVEVEXSunNetBeans6()
    {
    }

    /// <summary>
    /// Public and not readonly, so other code can reassign it; StartAPP and ValidateAPPInstall read
    /// its current value on every call.
    /// </summary>
    public static string _EXEPath = @"C:\netbeans-welsavio2007\bin\nbncre.exe";

    /// <summary>
    /// ResetAPPEnvironment matches on this name, not on the file name in _EXEPath.
    /// </summary>
    public static readonly string _processName = "java.exe";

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
      string exePath = _EXEPath;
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
      string exePath = _EXEPath;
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
      // The previous path comes back as null, not as an empty string.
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

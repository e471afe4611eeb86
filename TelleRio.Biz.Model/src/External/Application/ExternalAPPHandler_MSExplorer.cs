/*
 * Launches the executable at a fixed path in the Windows folder, passing it the folder that
 * ModifyAPPDocPath last stored in this instance. Nothing is ended on reset, the install check
 * always passes, and no commands are offered.
 */
using System.IO;
using Microsoft.Win32;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
  public class ExternalAPPHandler_MSExplorer : IExternalAPPHandler
  {
    /// <summary>
    /// Null until ModifyAPPDocPath runs; StartAPP then passes it unchanged as the launch argument.
    /// </summary>
    private string appDocPath = null;

    /// <summary>
    /// 构造函数
    /// </summary>
    public ExternalAPPHandler_MSExplorer()
    {
    }

    /// <summary>
    /// 取得应用程序信息
    /// </summary>
    protected string GetExePath()
    {

      string winPath = @"C:\Windows\";
      // Always yields C:\Windows\explorer.exe.
      return Path.Combine(winPath, "explorer.exe");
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
      if (string.IsNullOrEmpty(exePath) || !File.Exists(exePath))
      {
        return;
      }
      ProcessHelper.ExecuteWithNotWait(exePath, appDocPath);
    }

    /// <summary>
    /// 检测是否已安装
    /// </summary>
    public bool ValidateAPPInstall()
    {
      // No file check is made here; StartAPP still checks that the file exists before launching.
      return true;
    }

    /// <summary>
    /// 设置默认的文档路径
    /// </summary>
    public void ModifyAPPDocPath(string dirPath, out string dirPath_previous)
    {
      // The folder is kept only in this object; nothing on disk or in the registry changes, and
      // the previous path is reported as empty.
      appDocPath = dirPath;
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

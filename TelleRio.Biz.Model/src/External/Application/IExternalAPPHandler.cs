/*
 * Contract that each ExternalAPPFamily holds in EAHandler to drive its application;
 * ModifyAPPDocPath hands back through its out parameter the folder it replaced.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.External.Application
{
    /// <summary>
    /// 外部交互应用的处理器（重置/准备/终结环境，启动应用，检测安装，设置文档路径，枚举应用命令）
    /// </summary>
    public interface IExternalAPPHandler
    {
        void ResetAPPEnvironment();

        void InitAPPEnvironment();

        void FinalAPPEnvironment();

        void StartAPP(string appCommandID = null);

        bool ValidateAPPInstall();

        void ModifyAPPDocPath(string dirPath, out string dirPath_previous);

        int GetAPPCommandCount();

        BasicInfoList GetAPPCommandInfos();
    }
}

/*
 * Sends a local file to the file service by handing it to an injected data-access service. This
 * class only fixes the direction, local to remote, and narrows the generic file infos to the
 * concrete types that direction needs.
 */
using TelleRio.SubSystem.CBT.File;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;
using System.Diagnostics;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Imp
{
    /// <summary>
    /// 远程上传文件传送服务：本地文件 → 文件服务
    /// </summary>
    public class CBTTRFileRemoteUploadTransferService : ITRFileTransferService
    {
        public CBTTRFileRemoteUploadTransferService(ITRFileTransferDataAccessService fileTransferDataAccessService)
        {
            this.fileTransferDataAccessService = fileTransferDataAccessService;
        }

        private ITRFileTransferDataAccessService fileTransferDataAccessService = null;//文件传输数据提供者

        public void TransferFile(CBTFileInfoBase srcFileInfo, CBTFileInfoBase destFileInfo)
        {
            // These asserts run only in debug builds; in release builds a mismatched type reaches
            // the as casts and is passed on as null.
            Debug.Assert(srcFileInfo is FSCBTFileInfo);
            Debug.Assert(destFileInfo is RemoteCBTFileInfo);

            fileTransferDataAccessService.TransferFileLocalToRemote(srcFileInfo as FSCBTFileInfo, destFileInfo as RemoteCBTFileInfo);
        }
    }
}

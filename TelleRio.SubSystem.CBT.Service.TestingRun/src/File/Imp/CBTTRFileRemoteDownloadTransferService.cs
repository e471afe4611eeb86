/*
 * Downloads a remote CBT file to the local file system by passing both file infos to the injected
 * file-transfer data access service. TransferFile is the generic interface entry point and narrows
 * its arguments to the remote and file-system types.
 */
using TelleRio.SubSystem.CBT.File;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;
using System.Diagnostics;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Imp
{
    /// <summary>
    /// CBT的考务文件远程下载传输服务
    /// </summary>
    public class CBTTRFileRemoteDownloadTransferService : ITRFileTransferService
    {
        public CBTTRFileRemoteDownloadTransferService(
                                                        ITRFileTransferDataAccessService fileTransferDataAccessService
                                                     )
        {
            this.fileTransferDataAccessService = fileTransferDataAccessService;
        }

        private ITRFileTransferDataAccessService fileTransferDataAccessService = null;//文件传输数据提供者

        public void TransferFile(CBTFileInfoBase srcFileInfo, CBTFileInfoBase destFileInfo)
        {
            // These type checks run only in debug builds; otherwise an argument of another type
            // reaches DownloadRemoteFile as null from the as cast.
            Debug.Assert(srcFileInfo is RemoteCBTFileInfo);
            Debug.Assert(destFileInfo is FSCBTFileInfo);

            DownloadRemoteFile(srcFileInfo as RemoteCBTFileInfo, destFileInfo as FSCBTFileInfo);
        }

        public void DownloadRemoteFile(RemoteCBTFileInfo srcFileInfo, FSCBTFileInfo destFileInfo)
        {
            fileTransferDataAccessService.TransferFileRemoteToLocal(srcFileInfo, destFileInfo);
        }
    }
}

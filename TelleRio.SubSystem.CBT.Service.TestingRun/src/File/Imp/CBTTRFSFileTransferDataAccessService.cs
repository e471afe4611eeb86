/*
 * Moves files between the local side and a file service whose paths can be reached through the
 * local file system. Because of that, both directions come down to the same copy from one FilePath
 * to the other.
 */
using System.IO;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File.Imp
{
    /// <summary>
    /// 文件传输数据访问：文件服务的路径在本机可达（本地或挂载的文件夹），按文件复制，覆盖已有文件。
    /// </summary>
    public class CBTTRFSFileTransferDataAccessService : ITRFileTransferDataAccessService
    {
        public void TransferFileRemoteToLocal(RemoteCBTFileInfo srcFileInfo, FSCBTFileInfo destFileInfo)
        {
            CopyFile(srcFileInfo.FilePath, destFileInfo.FilePath);
        }

        public void TransferFileLocalToRemote(FSCBTFileInfo srcFileInfo, RemoteCBTFileInfo destFileInfo)
        {
            CopyFile(srcFileInfo.FilePath, destFileInfo.FilePath);
        }

        protected static void CopyFile(string srcFilePath, string destFilePath)
        {
            // The destination folder chain is created first because File.Copy fails when the
            // target directory is missing; the final true lets the copy overwrite an existing
            // file.
            Directory.CreateDirectory(Path.GetDirectoryName(destFilePath));
            System.IO.File.Copy(srcFilePath, destFilePath, true);
        }
    }
}

/*
 * Declares resolution of a FileTransferItem into source and destination file infos. Both are typed
 * as CBTFileInfoBase, so the results match the parameters of TransferFile.
 */
using TelleRio.SubSystem.CBT.File;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File
{
    public interface ITRTransferFileInfoService
    {
        CBTFileInfoBase GetSrcTransferFileInfo(FileTransferItem fileTransferItem);
        CBTFileInfoBase GetDestTransferFileInfo(FileTransferItem fileTransferItem);
    }
}

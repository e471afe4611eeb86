/*
 * Declares the two directed copies between a RemoteCBTFileInfo and an FSCBTFileInfo, each taking
 * the source first and the destination second.
 */
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File
{
    public interface ITRFileTransferDataAccessService
    {
        void TransferFileRemoteToLocal(RemoteCBTFileInfo srcFileInfo, FSCBTFileInfo destFileInfo);
        void TransferFileLocalToRemote(FSCBTFileInfo srcFileInfo, RemoteCBTFileInfo destFileInfo);
    }
}

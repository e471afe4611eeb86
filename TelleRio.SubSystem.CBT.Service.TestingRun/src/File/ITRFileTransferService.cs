/*
 * Declares a direction-neutral transfer that takes both source and destination as the common
 * CBTFileInfoBase type.
 */
using TelleRio.SubSystem.CBT.File;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File
{
    public interface ITRFileTransferService
    {
        void TransferFile(CBTFileInfoBase srcFileInfo, CBTFileInfoBase destFileInfo);
    }
}

/*
 * Event data that pairs a file transfer manifest with a transfer item for a testing-run upload
 * event. Both are set in the constructor, and only derived classes can replace them afterwards.
 */
using System;
using TelleRio.SubSystem.CBT.File;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File
{
    public class TestingRunFileUploadEventArgs : EventArgs
    {
        public TestingRunFileUploadEventArgs(FileTransferManifest fileTransferManifest, FileTransferItem fileTransferItem)
        {
            this.FileTransferManifest = fileTransferManifest;
            this.FileTransferItem = fileTransferItem;
        }

        public FileTransferManifest FileTransferManifest { get; protected set; }

        public FileTransferItem FileTransferItem { get; protected set; }
    }
}

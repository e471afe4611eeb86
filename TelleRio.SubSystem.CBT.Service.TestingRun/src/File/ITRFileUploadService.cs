/*
 * Contract for uploading the files listed in a transfer manifest, with events for the start and
 * the end of an upload.
 */
using System;
using TelleRio.SubSystem.CBT.File;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.File
{
    /// <summary>
    /// 考生运行考试文件上传服务
    /// </summary>
    public interface ITRFileUploadService
    {
        event EventHandler<TestingRunFileUploadEventArgs> BeginFileUpload;
        event EventHandler<TestingRunFileUploadEventArgs> AfterFileUpload;

        void UploadFiles(FileTransferManifest fileTransferManifest);
    }
}

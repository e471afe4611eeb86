/*
 * Exercises testing-run file transfer. It covers reply upload from the client testing directory to
 * a reply space, manifest-driven upload with retries, rsync upload and download through
 * TRFileRsyncManager, its static fault event, and the rule RsyncResult uses to flag errors. The
 * class is its own fixture: each test gets a fresh temporary root containing client/a.txt, and
 * Dispose deletes it. It also acts as the transfer file-info service, mapping each item's ID to a
 * source under client and a destination under server, which is why the upload test passes this.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Data;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.File;
using TelleRio.SubSystem.CBT.File.Extends.FileSystem;
using TelleRio.SubSystem.CBT.File.Extends.Remote;
using TelleRio.SubSystem.CBT.Service.TestingRun.File;
using TelleRio.SubSystem.CBT.Service.TestingRun.File.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.File.Rsync;
using TelleRio.Tool.Rsync;
using Xunit;

namespace TRServiceTests
{
    public sealed class FileTests : ITransferFileInfoServiceStub, IDisposable
    {
        /// <summary>
        /// A GUID suffix keeps each test's root separate.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "cbttrfile_" + Guid.NewGuid().ToString("N"));

        public FileTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "client"));
            // Every test starts with client/a.txt holding answer, the file the upload and rsync
            // tests expect to find on the server side.
            File.WriteAllText(Path.Combine(root, "client", "a.txt"), "answer");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        // Source: <root>/client/<ID>; destination on the file service: <root>/server/<ID>.
        public CBTFileInfoBase GetSrcTransferFileInfo(FileTransferItem item) { return new FSCBTFileInfo(Path.Combine(root, "client", item.ID)); }
        public CBTFileInfoBase GetDestTransferFileInfo(FileTransferItem item) { return new RemoteCBTFileInfo(Path.Combine(root, "server", item.ID)); }

        [Fact]
        public void ReplyUploadCopiesCapturedFilesToTheReplySpace()
        {
            // The digest formatter turns identifiers into folder names, so paths are taken from
            // the directory objects rather than built by hand.
            var client = new FSTestingClientDirectory(Path.Combine(root, "testing"), IdentifierFormatterDigest.GetInstance());
            var replyDirInfo = client.GetTestingClientCandidateDirectory("K1").GetTestingReplyDirectory("AA1").GetDirectoryInfo();
            // One captured file for paper AAP1 of attempt AA1 of candidate K1 is the only content
            // to upload.
            Directory.CreateDirectory(replyDirInfo.GetCaptureResourcesDirPath("AAP1"));
            File.WriteAllText(Path.Combine(replyDirInfo.GetCaptureResourcesDirPath("AAP1"), "shot.png"), "png");
            var context = new TRTestingReplyUploadContextData { TestingSID = "T1", FileServiceTestingReplySpaceDirPath = Path.Combine(root, "server") };
            var apply = new TRTestingReplyUploadContextData.ApplyReplyUploadContextData { ApplyAssessmentSID = "AA1" };
            apply.ApplyAssessmentPaperSIDs.Add("AAP1");
            // The upload context names the same candidate, attempt and paper, and points the reply
            // space at <root>/server.
            context.CandidateContextDatas.Add(new TRTestingReplyUploadContextData.CandidateReplyUploadContextData { CandidateSID = "K1", ApplyContextDatas = { apply } });

            new CBTTRClientTestingReplyUploadService(context, client, new CBTTRFSFileTransferDataAccessService()).UploadTestingReply();

            // Exactly one file, the captured png, must arrive in K1/AA1's reply package folder,
            // and an upload manifest for AAP1 must be left in the client reply directory.
            string[] uploaded = Directory.GetFiles(new FSTestingReplySpaceDirectoryInfo(Path.Combine(root, "server")).GetTestingReplyPackageDirPath("K1", "AA1"), "*", SearchOption.AllDirectories);
            Assert.Equal("png", File.ReadAllText(uploaded.Single()));
            Assert.True(File.Exists(replyDirInfo.GetUploadManifestPath("AAP1")));
        }

        [Fact]
        public void UploadCopiesFilesAndRetriesAMissingOneUntilDropped()
        {
            var manifest = new FileTransferManifest();
            manifest.FileTransferItems.Add(new FileTransferItem("a.txt"));
            manifest.FileTransferItems.Add(new FileTransferItem("missing.txt"));
            // MaxRetryCount 2 caps the retries for missing.txt, which has no source file.
            var service = new CBTTRFileUploadService(new CBTTRFileRemoteUploadTransferService(new CBTTRFSFileTransferDataAccessService()), this) { MaxRetryCount = 2 };
            int begun = 0;
            service.BeginFileUpload += (s, e) => begun++;

            service.UploadFiles(manifest);

            Assert.Equal("answer", File.ReadAllText(Path.Combine(root, "server", "a.txt")));
            Assert.Equal(ProgressState.ProgressStateValue.Transfered, manifest.FileTransferItems[0].ProgressState);
            Assert.Equal(ProgressState.ProgressStateValue.Transfering, manifest.FileTransferItems[1].ProgressState);
            Assert.Equal(2, manifest.FileTransferItems[1].RetryCount);
            // BeginFileUpload fires once for a.txt and three times for missing.txt: its first
            // attempt plus two retries. After that the item stays in Transfering with RetryCount 2
            // and is never marked transferred.
            Assert.Equal(1 + 3, begun);
        }

        [Fact]
        public void RsyncUploadCopiesFolderAndDownloadBringsItBack()
        {
            var manager = new TRFileRsyncManager();
            // One operator pairs client with server. Upload copies client to server, and Download
            // copies server back to client.
            manager.RsyncOperators.Add(manager.MakeRsyncOperator(Path.Combine(root, "client"), Path.Combine(root, "server")));
            manager.Upload();
            File.WriteAllText(Path.Combine(root, "server", "b.txt"), "from server");
            manager.Download();

            Assert.Equal("answer", File.ReadAllText(Path.Combine(root, "server", "a.txt")));
            Assert.Equal("from server", File.ReadAllText(Path.Combine(root, "client", "b.txt")));
        }

        [Theory]
        [InlineData(1, 1)]
        [InlineData(3, 1)]
        [InlineData(4, 2)]
        public void RsyncFaultIsRaisedOnceFailuresReachTheLimit(int uploads, int faultsExpected)
        {
            // The source folder does not exist, so every upload fails. With limit 1, the first
            // failure raises one fault. With limit 3, failures one and two raise nothing, the
            // third reaches the limit and raises a fault, and a fourth raises another.
            var manager = new TRFileRsyncManager { TryCountMax = uploads == 1 ? 1 : 3 };
            manager.RsyncOperators.Add(manager.MakeRsyncOperator(Path.Combine(root, "nothing-here"), Path.Combine(root, "server")));
            int faults = 0;
            // The fault event is static, so the handler is removed in finally to keep it from
            // counting faults in other tests.
            TRFileRsyncFaultEventHandler onFault = (s, e) => { faults++; Assert.True(e.Result.IsError()); };
            TRFileRsyncManager.FileRsyncFaulted += onFault;
            try
            {
                for (int i = 0; i < uploads; i++)
                    manager.Upload();
            }
            finally
            {
                TRFileRsyncManager.FileRsyncFaulted -= onFault;
            }
            Assert.Equal(faultsExpected, faults);
        }

        // A download from a server folder that is missing fails every round: it ends after
        // TryCountMax retries with one fault instead of retrying forever.
        [Fact]
        public void RsyncDownloadThatKeepsFailingEndsWithOneFault()
        {
            var manager = new TRFileRsyncManager { TryCountMax = 2 };
            manager.RsyncOperators.Add(manager.MakeRsyncOperator(Path.Combine(root, "client"), Path.Combine(root, "nothing-here")));
            int faults = 0;
            TRFileRsyncFaultEventHandler onFault = (s, e) => faults++;
            TRFileRsyncManager.FileRsyncFaulted += onFault;
            try
            {
                // The download runs on a task with a 60-second wait, so a retry loop that never
                // ends fails the test instead of hanging the run.
                Assert.True(System.Threading.Tasks.Task.Run(() => manager.Download()).Wait(TimeSpan.FromSeconds(60)));
            }
            finally
            {
                TRFileRsyncManager.FileRsyncFaulted -= onFault;
            }
            Assert.Equal(1, faults);
        }

        [Fact]
        public void RsyncResultIsErrorOnNonZeroExit()
        {
            string output = null;
            // Rsync runs directly with -v so that its output lists the copied file names. The zero
            // exit of a successful copy is not an error.
            int exitCode = new RsyncOperator { SourceDir = Path.Combine(root, "client"), DestDir = Path.Combine(root, "copy") }.Upload(ref output, "-v");

            Assert.False(new RsyncResult(exitCode, output).IsError());
            Assert.Contains("a.txt", output);
            // Exit code 23 with empty output counts as an error, so the verdict rests on the exit
            // code, not on the output.
            Assert.True(new RsyncResult(23, "").IsError());
        }
    }

    /// <summary>
    /// An empty interface that lets the test class implement ITRTransferFileInfoService under a
    /// test-local name.
    /// </summary>
    public interface ITransferFileInfoServiceStub : ITRTransferFileInfoService { }
}

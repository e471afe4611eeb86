/*
 * Checks the on-disk layout that the CBT directory objects build under a temporary root: which
 * folders CreateDirectoryWithCBT makes, which path each getter returns, and whether the getter
 * creates that folder. Several getters come in pairs, a plain one that creates the folder and a
 * WithNotEnsure one that only computes the path. Per-candidate and per-package folders are mostly
 * named by Identifier.GetDigest of the SID, while some, such as paper data packages and deploy
 * folders, use the raw SID. xUnit builds a new class instance per test, so each test gets its own
 * root, and Dispose deletes it recursively.
 */
using System;
using System.IO;
using TelleRio.Biz.Contract.Directory.Managing.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.FileService;
using TelleRio.Biz.Contract.Directory.Testing.Reply;
using TelleRio.Biz.Contract.Directory.Testing.Server;
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;
using Xunit;

namespace TelleRio.Biz.Contract.Directory.Tests
{
    public class DirectoryTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps roots from colliding across test instances and runs;
        /// CreateDirectory returns the DirectoryInfo whose FullName is the absolute root.
        /// </summary>
        private readonly string root = System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cbtdir_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() { System.IO.Directory.Delete(root, true); }

        /// <summary>
        /// Expected paths are built with the same digest the directory objects use, so no digest
        /// text is written into the tests.
        /// </summary>
        private static string Digest(string sid) { return Identifier.GetDigest(sid); }

        // The CBT root layout, and a candidate's client workspace in it
        [Fact]
        public void CreatesCbtLayoutAndResolvesCandidateWorkspace()
        {
            FSCBTDirectory cbt = FSCBTDirectory.CreateDirectoryWithCBT(root);
            // Every area sits under a CBT folder inside the given root.
            string cbtDir = Path.Combine(root, "CBT");

            // Path.Combine passes the slash-separated tails through unchanged, and
            // Directory.Exists accepts the slash as a separator.
            foreach (string dir in new[] { "CLN/CD_SP", "SEV/PaperDataSpace", "SEV/OutputSpace/PackageTemp", "SEV/LogSpace",
                "FL_SEV/FL_SVC/DownloadSpace/AccountSpace/CandidateSpace", "FL_SEV/FL_SVC/DownloadSpace/ResourceSpace",
                "FL_SEV/FL_SVC/CandidateSpace/PhotoSpace", "FL_SEV/FL_SVC/UploadSpace/ReplySpace", "MNG/RecycleSpace", "MNG/TEMP" })
            {
                // Passing dir as the message names the missing folder when the assert fails.
                Assert.True(System.IO.Directory.Exists(Path.Combine(cbtDir, dir)), dir);
            }

            // Resolving a candidate creates its folder under CLN/CD_SP, named by the digest of K1.
            var candidate = cbt.GetTestingClientDirectory().GetTestingClientCandidateDirectory("K1");
            string candidateDir = Path.Combine(cbtDir, "CLN", "CD_SP", Digest("K1"));
            Assert.True(System.IO.Directory.Exists(candidateDir));
            Assert.Equal(candidateDir, candidate.GetDirectoryInfo().GetDirPath());

            // Packaging folders sit under PG_SP, then the digest of the package SID, then PG_PGI;
            // the unpackaging getter creates its folder as well.
            string packaging = candidate.GetTestingPackagingDirectory("AA1").GetDirectoryInfo().GetDirPath();
            Assert.Equal(Path.Combine(candidateDir, "PG_SP", Digest("AA1"), "PG_PGI"), packaging);
            Assert.True(System.IO.Directory.Exists(packaging));
            Assert.True(System.IO.Directory.Exists(candidate.GetTestingUnPackagingDirectory("AA1").GetDirectoryInfo().GetDirPath()));

            // The WithNotEnsure variant returns the DataPackage path under PG_UPGI without
            // creating it; the plain getter on the following line creates that same folder.
            string dataPackage = candidate.GetTestingPackageDirWithNotEnsure("AA1", "DataPackage").GetDirectoryInfo().GetDirPath();
            Assert.Equal(Path.Combine(candidateDir, "PG_SP", Digest("AA1"), "PG_UPGI", "DataPackage"), dataPackage);
            Assert.False(System.IO.Directory.Exists(dataPackage));
            candidate.GetTestingPackageDirectory("AA1", "DataPackage");
            Assert.True(System.IO.Directory.Exists(dataPackage));

            // WithNotEnsure on a candidate that was never resolved leaves no folder on disk,
            // unlike K1 above.
            string other = cbt.GetTestingClientDirectory().GetTestingClientCandidateDirWithNotEnsure("K2").GetDirectoryInfo().GetDirPath();
            Assert.False(System.IO.Directory.Exists(other));
        }

        // Server paths for paper packages, apply-package temp folders and logs
        [Fact]
        public void ServerResolvesPaperPackagesTempFoldersAndLogs()
        {
            FSCBTDirectory cbt = FSCBTDirectory.CreateDirectoryWithCBT(root);
            ITestingServerDirectory server = cbt.GetTestingServerDirectory();
            string serverDir = Path.Combine(root, "CBT", "SEV");

            // Paper data packages are named by the raw paper SID. GetPaperDataPackageDirPath
            // returns the path whether or not the folder exists, while FindPaperDataPackageDirPath
            // gives null until it is created.
            Assert.Equal(Path.Combine(serverDir, "PaperDataSpace", "P1"), server.GetDirectoryInfo().GetPaperDataPackageDirPath("P1"));
            Assert.Null(server.GetDirectoryInfo().FindPaperDataPackageDirPath("P1"));
            System.IO.Directory.CreateDirectory(server.GetDirectoryInfo().GetPaperDataPackageDirPath("P1"));
            Assert.Equal(Path.Combine(serverDir, "PaperDataSpace", "P1"), server.GetDirectoryInfo().FindPaperDataPackageDirPath("P1"));

            // The apply-package temp folder is created on request and named by digest.
            string temp = server.GetOutputApplyPackageTempDirectory("AA1").GetDirectoryInfo().GetDirPath();
            Assert.Equal(Path.Combine(serverDir, "OutputSpace", "PackageTemp", Digest("AA1")), temp);
            Assert.True(System.IO.Directory.Exists(temp));

            var logs = server.GetLogSpaceDirectory().GetDirectoryInfo();
            // System logs use the plain name plus .log under SysLogs; account logs under AccLogs
            // are named by the digest of the second SID argument alone, and T1 does not appear in
            // the path.
            Assert.Equal(Path.Combine(serverDir, "LogSpace", "SysLogs", "Error.log"), logs.GetSystemLogPath("Error"));
            Assert.Equal(Path.Combine(serverDir, "LogSpace", "AccLogs", Digest("U1") + ".log"),
                logs.GetAccountLogPath("T1", "U1", IdentifierFormatterDigest.GetInstance()));
        }

        // The file service's reply space and a candidate's deploy folder
        [Fact]
        public void FileServiceResolvesReplySpaceAndDeployFolder()
        {
            FSCBTDirectory cbt = FSCBTDirectory.CreateDirectoryWithCBT(root);
            ITestingFileServiceDirectory service = cbt.GetTestingFileServerDirectory().GetTestingFileServiceDirectory();
            string serviceDir = Path.Combine(root, "CBT", "FL_SEV", "FL_SVC");

            // The deploy folder uses the raw candidate SID followed by Package, and segment paths
            // add the raw package SID and segment file name below it.
            Assert.Equal(Path.Combine(serviceDir, "DownloadSpace", "AccountSpace", "CandidateSpace", "K1", "Package"),
                service.GetTestingPackageDeployDirectory("K1").GetDirectoryInfo().GetDirPath());
            Assert.Equal(Path.Combine(serviceDir, "DownloadSpace", "AccountSpace", "CandidateSpace", "K1", "Package", "A1", "seg_1.ds"),
                service.GetDirectoryInfo().GetDownloadCandidatePackageSegmentPath("K1", "A1", "seg_1.ds"));

            ITestingReplySpaceDirectory replySpace = service.GetTestingReplySpaceDirectory();
            // The reply space returns itself as its relative directory, the same instance.
            Assert.Same(replySpace, replySpace.GetReletiveDirectory());
            // Reply packages are nested by the digest of the candidate SID, then the digest of the
            // package SID.
            Assert.Equal(Path.Combine(serviceDir, "UploadSpace", "ReplySpace", Digest("K1"), Digest("AA1")),
                replySpace.GetTestingReplyPackageDirectory("K1", "AA1").GetDirectoryInfo().GetDirPath());
        }

        // Captured page display views are stored, listed and read back per apply-assessment paper
        [Fact]
        public void ReplyPackageStoresAndListsCapturedPages()
        {
            var candidate = FSCBTDirectory.CreateDirectoryWithCBT(root).GetTestingClientDirectory().GetTestingClientCandidateDirectory("K1");
            ITestingReplyPackageDirectory reply = candidate.GetTestingReplyDirectory("AA1");
            // The page naming combines a SID and an extension; FormatNamingText gives the file
            // name it is stored under.
            var page = SIDResourceFileNaming.Make("G1", ".html");

            // A paper with nothing saved lists no pages rather than failing.
            Assert.Empty(reply.LoadCapturePageDisplayViewRelaPaths("AAP1"));
            // The first text is longer than the second, so a save that left old bytes behind would
            // show in the read-back.
            reply.SaveCapturePageDisplayViewText("AAP1", page, "<html>old, longer text</html>");
            reply.SaveCapturePageDisplayViewText("AAP1", page, "<html>new</html>");

            Assert.Equal("<html>new</html>", reply.LoadCapturePageDisplayViewText("AAP1", page));
            // Relative paths run Papers, the digest of the paper SID, PageDisplayViews, then the
            // page file name; saving the same page twice still lists it once.
            Assert.Equal(new[] { Path.Combine("Papers", Digest("AAP1"), "PageDisplayViews", page.FormatNamingText()) },
                reply.LoadCapturePageDisplayViewRelaPaths("AAP1"));
            // Saving a page display view adds nothing to the captured resource list.
            Assert.Empty(reply.LoadCaptureResourceRelaPaths("AAP1"));

            // Asking for the backup path creates its folder but does not write the file.
            string backup = reply.EnsureCaptureResponseBackupPath("AAP1");
            Assert.True(System.IO.Directory.Exists(Path.GetDirectoryName(backup)));
            Assert.False(File.Exists(backup));
        }

        // The managing area with its recycle space
        [Fact]
        public void ManagingAreaHasRecycleSpaceAndTemp()
        {
            // CreateDirectory accepts any root; it creates the temp folder, and recycle packages
            // resolve under RecycleSpace by plain file name.
            var managing = FSTestingManagingDirectory.CreateDirectory(Path.Combine(root, "M")).GetDirectoryInfo();

            Assert.True(System.IO.Directory.Exists(managing.GetTempDirPath()));
            Assert.Equal(Path.Combine(root, "M", "RecycleSpace", "r1.zip"), managing.GetTestingRecyclePackagePath("r1.zip"));
        }
    }
}

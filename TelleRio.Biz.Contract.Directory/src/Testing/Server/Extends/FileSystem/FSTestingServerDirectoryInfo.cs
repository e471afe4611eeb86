/*
 * File-system layout of the server area. Each folder is the root joined with a fixed name: the
 * paper data space holds a folder per paper SID (the SID as given), and the output space holds the
 * package temp folder, in which each apply-assessment gets a folder named by the SID's digest.
 * Only FindPaperDataPackageDirPath looks at the disk.
 */
using System.IO;

using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Contract.Directory.Testing.Server.Extends.FileSystem
{
    /// <summary>
    ///  测评服务器本地目录信息。
    /// </summary>
    public class FSTestingServerDirectoryInfo : TestingServerDirectoryInfoBase
    {
        public const string DIR_NAME_PAPER_DATA_SPACE = "PaperDataSpace";

        public const string DIR_NAME_OUTPUT_SPACE = "OutputSpace";

        public const string DIR_NAME_OUTPUT_PACKAGE_TEMP = "PackageTemp";

        public const string DIR_NAME_LOG_SPACE = "LogSpace";

        public FSTestingServerDirectoryInfo(string serverDirPath)
        {
            this.ServerDirPath = serverDirPath;
        }

        public string ServerDirPath { get; set; }

        public override string GetDirPath()
        {
            return this.ServerDirPath;
        }

        public override string GetPaperDataSpaceDirPath()
        {
            return Path.Combine(this.GetDirPath(), DIR_NAME_PAPER_DATA_SPACE);
        }

        public override string GetPaperDataPackageDirPath(string paperSID)
        {
            return Path.Combine(this.GetPaperDataSpaceDirPath(), paperSID);
        }

        public override string FindPaperDataPackageDirPath(string paperSID)
        {
            string dirPath = this.GetPaperDataPackageDirPath(paperSID);
            return System.IO.Directory.Exists(dirPath) ? dirPath : null;
        }

        public override string GetOutputSpaceDirPath()
        {
            return Path.Combine(this.GetDirPath(), DIR_NAME_OUTPUT_SPACE);
        }

        public override string GetOutputPackageTempDirPath()
        {
            return Path.Combine(this.GetOutputSpaceDirPath(), DIR_NAME_OUTPUT_PACKAGE_TEMP);
        }

        public override string GetOutputApplyPackageTempDirPath(string applyAssessment)
        {
            return Path.Combine(this.GetOutputPackageTempDirPath(), Identifier.GetDigest(applyAssessment));
        }

        public override string GetLogSpaceDirPath()
        {
            return Path.Combine(this.GetDirPath(), DIR_NAME_LOG_SPACE);
        }
    }
}

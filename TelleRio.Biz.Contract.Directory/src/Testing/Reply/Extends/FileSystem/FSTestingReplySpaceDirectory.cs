/*
 * The reply space on the file service: opens one reply package folder per candidate and
 * apply-assessment, at the path FSTestingReplySpaceDirectoryInfo computes. Nothing is created on
 * disk here.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem
{
    /// <summary>
    ///  评测回复空间目录。
    /// </summary>
    public class FSTestingReplySpaceDirectory : ITestingReplySpaceDirectory
    {
        public FSTestingReplySpaceDirectory(FSTestingReplySpaceDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        public FSTestingReplySpaceDirectory(string dirPath)
            : this(new FSTestingReplySpaceDirectoryInfo(dirPath))
        {
        }

        public FSTestingReplySpaceDirectoryInfo DirectoryInfo { get; set; }

        public TestingReplySpaceDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        /// <summary>
        /// The file-system reply space is its own relative directory.
        /// </summary>
        public ITestingReplySpaceDirectory GetReletiveDirectory()
        {
            return this;
        }

        public ITestingReplyPackageDirectory GetTestingReplyPackageDirectory(string candidate, string applyAssessment)
        {
            return new FSTestingReplyPackageDirectory(this.DirectoryInfo.GetTestingReplyPackageDirPath(candidate, applyAssessment));
        }
    }
}

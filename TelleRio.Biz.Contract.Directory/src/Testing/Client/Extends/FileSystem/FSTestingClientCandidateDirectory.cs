/*
 * One candidate's folder on a client. FSTestingClientCandidateDirectoryInfo computes every path;
 * the getters create the folder they open (except the WithNotEnsure variant) and wrap it in the
 * package, packaging, unpackaging or reply directory object.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Packaging;
using TelleRio.Biz.Contract.Directory.Testing.Packaging.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Reply;
using TelleRio.Biz.Contract.Directory.Testing.Reply.Extends.FileSystem;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem
{
    /// <summary>
    ///  测评客户端考生目录。
    /// </summary>
    public class FSTestingClientCandidateDirectory : ITestingClientCandidateDirectory
    {
        public FSTestingClientCandidateDirectory(FSTestingClientCandidateDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        /// <summary>
        /// Builds the info object from the folder path and the formatter, and that formatter is
        /// then shared with each package directory this class returns.
        /// </summary>
        public FSTestingClientCandidateDirectory(string clientCandidateDirPath, IIdentifierFormatter identifierFormatter)
            : this(new FSTestingClientCandidateDirectoryInfo(clientCandidateDirPath, identifierFormatter))
        {
        }

        /// <summary>
        /// The property can be set, so replacing it sends all later getters to the new layout,
        /// while objects already returned keep the path strings they were given.
        /// </summary>
        public FSTestingClientCandidateDirectoryInfo DirectoryInfo { get; set; }

        public TestingClientCandidateDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        public ITestingPackageDirectory GetTestingPackageDirectory(string applyAssessmentSID, string dataPackageName)
        {
            // The path depends on both the apply assessment SID and the data package name. The
            // package object is built on the value EnsureExsits returns, not on the raw path.
            string dirPath = FSDirectory.EnsureExsits(this.DirectoryInfo.GetApplyDataPackageDirPath(applyAssessmentSID, dataPackageName));
            return new FSTestingPackageDirectory(dirPath, this.DirectoryInfo.IdentifierFormatter);
        }

        /// <summary>
        /// Skips the folder creation, so the returned object may point at a folder that does not
        /// exist yet. The path is the same one GetTestingPackageDirectory uses.
        /// </summary>
        public ITestingPackageDirectory GetTestingPackageDirWithNotEnsure(string applyAssessmentSID, string dataPackageName)
        {
            string dirPath = this.DirectoryInfo.GetApplyDataPackageDirPath(applyAssessmentSID, dataPackageName);
            return new FSTestingPackageDirectory(dirPath, this.DirectoryInfo.IdentifierFormatter);
        }

        public ITestingPackagingDirectory GetTestingPackagingDirectory(string applyAssessmentSID)
        {
            // Packaging and unpackaging directories get only the ensured path, with no identifier
            // formatter.
            return new FSTestingPackagingDirectory(FSDirectory.EnsureExsits(this.DirectoryInfo.GetApplyPackagingDirPath(applyAssessmentSID)));
        }

        public ITestingUnPackagingDirectory GetTestingUnPackagingDirectory(string applyAssessmentSID)
        {
            return new FSTestingUnPackagingDirectory(FSDirectory.EnsureExsits(this.DirectoryInfo.GetApplyUnPackagingDirPath(applyAssessmentSID)));
        }

        public ITestingReplyPackageDirectory GetTestingReplyDirectory(string applyAssessmentSID)
        {
            // Unlike the other getters, this one hands the raw reply path to
            // FSTestingReplyPackageDirectory.Create instead of ensuring it here.
            return FSTestingReplyPackageDirectory.Create(this.DirectoryInfo.GetReplyApplyDirPath(applyAssessmentSID));
        }
    }
}

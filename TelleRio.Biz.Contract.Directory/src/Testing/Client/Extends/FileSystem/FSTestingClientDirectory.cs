/*
 * Client-side directory holding candidate folders on the file system. An
 * FSTestingClientDirectoryInfo computes every path, and this class turns a candidate SID into an
 * FSTestingClientCandidateDirectory. The same identifier formatter is passed down to each
 * candidate object. One lookup creates the candidate folder on disk first and the other does not,
 * so callers pick by whether the folder must exist yet.
 */
using System.IO;

using TelleRio.Biz.Contract.Directory.Testing.FileService;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Contract.Directory.Testing.Client.Extends.FileSystem
{
    public class FSTestingClientDirectory : ITestingClientDirectory
    {
        #region StaticMethod

        /// <summary>
        /// Builds a throwaway info object only to learn the candidate space path, then creates that
        /// folder and any missing parents. Nothing else under the client root is created here.
        /// </summary>
        public static void CreateDirectory(string clientDirPath, IIdentifierFormatter identifierFormatter)
        {
            var fsCliDirInfo = new FSTestingClientDirectoryInfo(clientDirPath, identifierFormatter);
            FSDirectory.EnsureExsits(fsCliDirInfo.GetCandidateSpaceDirPath());
        }

        #endregion

        public FSTestingClientDirectory(FSTestingClientDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }
        public FSTestingClientDirectory(string dirPath, IIdentifierFormatter identifierFormatter)
            : this(new FSTestingClientDirectoryInfo(dirPath, identifierFormatter))
        { }

        /// <summary>
        /// Public field, so it can be replaced after construction. GetDirectoryInfo returns
        /// whatever it holds at the time of the call.
        /// </summary>
        public FSTestingClientDirectoryInfo DirectoryInfo;
        public TestingClientDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        public TelleRio.Biz.Contract.Directory.Testing.Client.ITestingClientCandidateDirectory GetTestingClientCandidateDirectory(
            string candidateSID)
        {
            // Creates the candidate folder if it is missing before building the directory object,
            // so reads and writes through the result find an existing folder.
            string candidateDirPath = FSDirectory.EnsureExsits(this.DirectoryInfo.GetCandidateDirPath(candidateSID));
            return new FSTestingClientCandidateDirectory(candidateDirPath
                , DirectoryInfo.IdentifierFormatter);
        }

        public TelleRio.Biz.Contract.Directory.Testing.Client.ITestingClientCandidateDirectory GetTestingClientCandidateDirWithNotEnsure(
            string candidateSID)
        {
            // Same path as the ensuring variant, but nothing is created on disk. Use it for checks
            // or lookups that must not leave empty candidate folders behind.
            string candidateDirPath = this.DirectoryInfo.GetCandidateDirPath((candidateSID));
            return new FSTestingClientCandidateDirectory(candidateDirPath
                , DirectoryInfo.IdentifierFormatter);
        }
    }
}

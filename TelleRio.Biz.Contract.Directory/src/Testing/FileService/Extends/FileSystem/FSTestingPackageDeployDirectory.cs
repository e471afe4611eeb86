/*
 * File-system deploy directory. It only wraps an FSTestingPackageDeployDirectoryInfo and returns
 * it through the deploy directory contract. No folders are created or checked here.
 */
using System.IO;

namespace TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
{
    public class FSTestingPackageDeployDirectory : ITestingPackageDeployDirectory
    {
        public FSTestingPackageDeployDirectory(FSTestingPackageDeployDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }
        /// <summary>
        /// Convenience constructor that wraps the raw path in a new info object.
        /// </summary>
        public FSTestingPackageDeployDirectory(string dirPath) : this(new FSTestingPackageDeployDirectoryInfo(dirPath)) { }

        FSTestingPackageDeployDirectoryInfo _DirectoryInfo;
        public FSTestingPackageDeployDirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }


        #region Implement ITestingPackageDeployDirectory

        public TestingPackageDeployDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        #endregion
    }
}

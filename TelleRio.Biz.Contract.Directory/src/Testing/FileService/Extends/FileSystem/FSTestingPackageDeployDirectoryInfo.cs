/*
 * File-system version of the deploy directory info, holding a single root path given at
 * construction.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
{
    public class FSTestingPackageDeployDirectoryInfo : TestingPackageDeployDirectoryInfoBase
    {
        public FSTestingPackageDeployDirectoryInfo(string packageDeployDirPath)
        {
            this.PackageDeployDirPath = packageDeployDirPath;
        }

        string _PackageDeployDirPath;
        public string PackageDeployDirPath
        {
            get { return _PackageDeployDirPath; }
            set { _PackageDeployDirPath = value; }
        }

        #region override

        /// <summary>
        /// Returns the stored path exactly as set, with no combining and no check that the folder
        /// exists.
        /// </summary>
        public override string GetDirPath()
        {
            return this.PackageDeployDirPath;
        }

        #endregion
    }
}

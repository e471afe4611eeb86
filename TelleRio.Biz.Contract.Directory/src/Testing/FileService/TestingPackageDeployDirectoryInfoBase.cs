/*
 * Abstract contract that yields only the root path of the folder where testing packages are
 * deployed.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.FileService
{
    public abstract class TestingPackageDeployDirectoryInfoBase
    {
        public abstract string GetDirPath();
    }
}

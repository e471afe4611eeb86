/*
 * Abstract contract that yields only the root path of a recycle package folder.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Recycle
{
    public abstract class TestingRecyclePackageDirectoryInfoBase
    {
        public abstract string GetDirPath();
    }
}

/*
 * Abstract contract that yields only the root path of a page package folder.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public abstract class TestingPagePackageDirectoryInfoBase
    {
        public abstract string GetDirPath();
    }
}

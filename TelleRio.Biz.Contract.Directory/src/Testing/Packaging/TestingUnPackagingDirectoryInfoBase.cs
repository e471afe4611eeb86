/*
 * Abstract contract that yields only the root path of an unpackaging folder.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Packaging
{
    public abstract class TestingUnPackagingDirectoryInfoBase
    {
        public abstract string GetDirPath();
    }
}

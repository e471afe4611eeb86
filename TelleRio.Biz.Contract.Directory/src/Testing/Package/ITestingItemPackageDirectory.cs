/*
 * Contracts for an item's folder inside a package, and for anything that can open such a folder by
 * item SID.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public interface ITestingItemPackageDirectory
    {
        TestingItemPackageDirectoryInfoBase GetTestingItemPackageDirectoryInfo();
    }

    public interface ITestingItemPackageDirectoryProvider
    {
        ITestingItemPackageDirectory GetTestingItemPackageDirectory(string itemSID);
    }
}

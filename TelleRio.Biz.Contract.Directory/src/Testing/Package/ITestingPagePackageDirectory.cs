/*
 * Contracts for a page's folder inside a package, and for anything that can open such a folder by
 * page SID.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Package
{
    public interface ITestingPagePackageDirectory
    {
        TestingPagePackageDirectoryInfoBase GetTestingPagePackageDirectoryInfo();
    }

    public interface ITestingPagePackageDirectoryProvider
    {
        ITestingPagePackageDirectory GetTestingPagePackageDirectory(string pageSID);
    }
}

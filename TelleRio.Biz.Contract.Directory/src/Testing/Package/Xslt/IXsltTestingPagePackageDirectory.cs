/*
 * Page folder variant that reads the page's data file and template file as strings. Unlike the
 * item variant, it has no per-sub-item templates.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Packaging;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Xslt
{
    public interface IXsltTestingPagePackageDirectory : ITestingPagePackageDirectory
    {
        XsltTestingPagePackageDirectoryInfoBase GetXsltTestingPagePackageDirectoryInfo();

        string ReadDataFile();
        string ReadTemplateFile();
    }
}

/*
 * File layout contract for a template-plus-data page package: a template file and a data file
 * under the package root, PageDirPath, which GetDirPath returns.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Package.Xslt
{
    public abstract class XsltTestingPagePackageDirectoryInfoBase : TestingPagePackageDirectoryInfoBase
    {
        public abstract string GetTemplateFilePath();

        public abstract string GetDataFilePath();

        public string PageDirPath { get; set; }

        public XsltTestingPagePackageDirectoryInfoBase(string pageDirPath)
        { this.PageDirPath = pageDirPath; }

        public override string GetDirPath()
        {
            return this.PageDirPath;
        }
    }
}

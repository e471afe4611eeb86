/*
 * Fixes the file names of a template-plus-data page package: the template is PageTemplate.xsl
 * and the data file is Page.xml, both directly in the page folder.
 */
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt
{
    public class FSXsltTestingPagePackageDirectoryInfo : XsltTestingPagePackageDirectoryInfoBase
    {
        public const string FILE_NAME_TEMPLATE = "PageTemplate.xsl";

        public const string FILE_NAME_DATA = "Page.xml";

        public FSXsltTestingPagePackageDirectoryInfo(string pageDirPath)
            : base(pageDirPath)
        { }

        public override string GetTemplateFilePath()
        { return System.IO.Path.Combine(this.GetDirPath(), FILE_NAME_TEMPLATE); }

        public override string GetDataFilePath()
        { return System.IO.Path.Combine(this.GetDirPath(), FILE_NAME_DATA); }
    }
}

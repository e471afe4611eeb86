/*
 * Item package directory backed by the file system for XSLT items: the data, template and
 * sub-item template files named by FSXsltTestingItemPackageDirectoryInfo are read as whole text.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt
{
    public class FSXsltTestingItemPackageDirectory : FSDirectoryBase, IXsltTestingItemPackageDirectory
    {
        public FSXsltTestingItemPackageDirectoryInfo DirectoryInfo { get; set; }

        public FSXsltTestingItemPackageDirectory(FSXsltTestingItemPackageDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        public FSXsltTestingItemPackageDirectory(string directoryPath) : this(new FSXsltTestingItemPackageDirectoryInfo(directoryPath)) { }

        public override string GetDirPath()
        {
            return this.DirectoryInfo.GetDirPath();
        }

        public TestingItemPackageDirectoryInfoBase GetTestingItemPackageDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        public XsltTestingItemPackageDirectoryInfoBase GetXsltTestingItemPackageDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        public string ReadDataFile()
        {
            return ReadFileText(this.DirectoryInfo.GetDataFilePath());
        }

        public string ReadTemplateFile()
        {
            return ReadFileText(this.DirectoryInfo.GetTemplateFilePath());
        }

        public string ReadSubItemTemplateFile(int subItemSeq)
        {
            return ReadFileText(this.DirectoryInfo.GetSubItemTemplateFilePath(subItemSeq));
        }
    }
}

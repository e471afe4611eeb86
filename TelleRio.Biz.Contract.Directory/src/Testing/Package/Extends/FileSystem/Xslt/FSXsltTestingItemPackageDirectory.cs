/*
 * Item package directory backed by the file system for XSLT items: the data, template and
 * sub-item template files named by FSXsltTestingItemPackageDirectoryInfo are read as whole text.
 * Where a file has only its encrypted copy (the name with _cryp, as paper package conversion writes
 * the item files), the directory's encrypted files are first decrypted beside them by 002's ProfileFileHelper.
 */
using System.IO;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;
using TelleRio.Biz.Profile;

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

        private string ReadItemFileText(string filePath)
        {
            if (!File.Exists(filePath))
                ProfileFileHelper.DecryptFilesByDirPathWithDES(this.GetDirPath());
            return ReadFileText(filePath);
        }

        public string ReadDataFile()
        {
            return ReadItemFileText(this.DirectoryInfo.GetDataFilePath());
        }

        public string ReadTemplateFile()
        {
            return ReadItemFileText(this.DirectoryInfo.GetTemplateFilePath());
        }

        public string ReadSubItemTemplateFile(int subItemSeq)
        {
            return ReadItemFileText(this.DirectoryInfo.GetSubItemTemplateFilePath(subItemSeq));
        }
    }
}

/*
 * Item package directory backed by the file system for XSLT items: the data, template and
 * sub-item template files named by FSXsltTestingItemPackageDirectoryInfo are read as whole text.
 * Where a file has only its encrypted copy (the name with _cryp, as paper package conversion writes
 * the item files), the copy is first decrypted beside it with the default DES key and vector.
 */
using System.IO;
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;
using TelleRio.Support.Functions.Security;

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

        private static string ReadFileText(string filePath, string crypFilePath)
        {
            if (!File.Exists(filePath) && File.Exists(crypFilePath))
                DES.DecryptToFileFromFile(crypFilePath, filePath, DES.DefaultKey, DES.DefaultIV);
            return ReadFileText(filePath);
        }

        public string ReadDataFile()
        {
            return ReadFileText(this.DirectoryInfo.GetDataFilePath(), this.DirectoryInfo.GetDataFilePathWithCryp());
        }

        public string ReadTemplateFile()
        {
            return ReadFileText(this.DirectoryInfo.GetTemplateFilePath(), this.DirectoryInfo.GetTemplateFilePathWithCryp());
        }

        public string ReadSubItemTemplateFile(int subItemSeq)
        {
            return ReadFileText(this.DirectoryInfo.GetSubItemTemplateFilePath(subItemSeq), this.DirectoryInfo.GetSubItemTemplateFilePathWithCryp(subItemSeq));
        }
    }
}

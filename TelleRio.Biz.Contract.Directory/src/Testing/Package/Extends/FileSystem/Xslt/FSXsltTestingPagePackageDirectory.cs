/*
 * Page package directory backed by the file system for XSLT pages. One
 * FSXsltTestingPagePackageDirectoryInfo serves as both the page-package info and the XSLT-specific
 * info. The base class uses its root path for object file access, and the data and template files
 * are read as whole text through FSDirectoryBase.ReadFileText.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Package.Xslt;

namespace TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem.Xslt
{
    public class FSXsltTestingPagePackageDirectory : FSDirectoryBase, IXsltTestingPagePackageDirectory
    {
        /// <summary>
        /// Auto-property that can be replaced later. Every path query reads it at call time.
        /// </summary>
        public FSXsltTestingPagePackageDirectoryInfo DirectoryInfo { get; set; }

        public FSXsltTestingPagePackageDirectory(FSXsltTestingPagePackageDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        public FSXsltTestingPagePackageDirectory(string directoryPath) : this(new FSXsltTestingPagePackageDirectoryInfo(directoryPath)) { }


        /// <summary>
        /// Satisfies FSDirectoryBase by taking the root from the info object, so GetObjectPath and
        /// ReadObject resolve under the page package folder.
        /// </summary>
        public override string GetDirPath()
        {
            return this.GetTestingPagePackageDirectoryInfo().GetDirPath();
        }

        public TestingPagePackageDirectoryInfoBase GetTestingPagePackageDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        public XsltTestingPagePackageDirectoryInfoBase GetXsltTestingPagePackageDirectoryInfo()
        {
            return this.DirectoryInfo;
        }

        #region Implementation of IXsltTestingPagePackageDirectory
        /// <summary>
        /// Reads the whole data file as text, using the path from the XSLT info object.
        /// </summary>
        public string ReadDataFile()
        {
            return ReadFileText(this.DirectoryInfo.GetDataFilePath());
        }

        public string ReadTemplateFile()
        {
            return ReadFileText(this.DirectoryInfo.GetTemplateFilePath());
        }
        #endregion
    }
}

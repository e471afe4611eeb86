/*
 * File-system unpackaging folder: it only wraps the folder's root path.
 */
namespace TelleRio.Biz.Contract.Directory.Testing.Packaging.Extends.FileSystem
{
    /// <summary>
    ///  测评解包目录。
    /// </summary>
    public class FSTestingUnPackagingDirectory : ITestingUnPackagingDirectory
    {
        /// <summary>
        /// Builds its own FSTestingUnPackagingDirectoryInfo from the path, and the path is not
        /// checked against the disk.
        /// </summary>
        public FSTestingUnPackagingDirectory(string dirPath)
        {
            this.DirectoryInfo = new FSTestingUnPackagingDirectoryInfo(dirPath);
        }

        public FSTestingUnPackagingDirectoryInfo DirectoryInfo { get; set; }

        /// <summary>
        /// Returns the same object held in DirectoryInfo, so assigning that property changes what
        /// this returns.
        /// </summary>
        public TestingUnPackagingDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }
    }

    /// <summary>
    ///  测评解包目录信息的文件系统实现。
    /// </summary>
    public class FSTestingUnPackagingDirectoryInfo : TestingUnPackagingDirectoryInfoBase
    {
        public FSTestingUnPackagingDirectoryInfo(string unPackagingDirPath)
        {
            this.UnPackagingDirPath = unPackagingDirPath;
        }

        public string UnPackagingDirPath { get; set; }

        public override string GetDirPath()
        {
            // The path comes back exactly as it was given to the constructor or last set, with no
            // normalisation.
            return this.UnPackagingDirPath;
        }
    }
}

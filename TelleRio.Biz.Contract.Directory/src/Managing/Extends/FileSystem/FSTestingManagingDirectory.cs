/*
 * File-system management directory. It wraps an FSTestingManagingDirectoryInfo for path answers,
 * and its static factory also makes the folders on disk.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;
using System.IO;

namespace TelleRio.Biz.Contract.Directory.Managing.Extends.FileSystem
{
    public class FSTestingManagingDirectory : ITestingManagingDirectory
    {
        public FSTestingManagingDirectory(FSTestingManagingDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }
        public FSTestingManagingDirectory(string dirPath) : this(new FSTestingManagingDirectoryInfo(dirPath)) { }

        /// <summary>
        /// Creates the root, the recycle space and the temp folder, skipping any that already
        /// exist. For "M" that means "M", "M\RecycleSpace" and "M\TEMP". Because each call creates
        /// missing parents, the order does not change the result. A failing create throws and
        /// leaves the later folders unmade.
        /// </summary>
        public static FSTestingManagingDirectory CreateDirectory(string dirPath)
        {
            FSTestingManagingDirectory directory = new FSTestingManagingDirectory(dirPath);
            FSDirectory.EnsureExsits(directory.GetDirectoryInfo().GetDirPath());
            FSDirectory.EnsureExsits(directory.GetDirectoryInfo().GetTestingRecycleSpaceDirPath());
            FSDirectory.EnsureExsits(directory.GetDirectoryInfo().GetTempDirPath());
            return directory;
        }

        FSTestingManagingDirectoryInfo _DirectoryInfo;
        public FSTestingManagingDirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }
        public TestingManagingDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }
    }
}

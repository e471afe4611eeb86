/*
 * Represents a file-server root folder and hands out the file-service folder beneath it, whose
 * path DirectoryInfo supplies. CreateDirectory prepares that layout up front.
 * GetTestingFileServiceDirectory creates the service folder on demand, while
 * GetTestingFileServiceDirWittNotEnsure only wraps the path.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

namespace TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
{
    /// <summary>
    /// 测评文件服务器文件夹
    /// </summary>
    public class FSTestingFileServerDirectory : ITestingFileServerDirectory
    {
        #region 构造方法

        public FSTestingFileServerDirectory(FSTestingFileServerDirectoryInfo directoryInfo)
        {
            DirectoryInfo = directoryInfo;
        }

        public FSTestingFileServerDirectory(string dirPath)
            : this(new FSTestingFileServerDirectoryInfo(dirPath))
        { 
        }

        #endregion

        #region Create Directory

        public static void CreateDirectory(string fileServerDirPath)
        {
            // A temporary path object is used only to find the service folder under the given
            // root.
            FSTestingFileServerDirectoryInfo directoryInfo = new FSTestingFileServerDirectoryInfo(fileServerDirPath);

            FSDirectory.EnsureExsits(directoryInfo.GetFileServiceDirPath());
            // The service folder must exist before FSTestingFileServiceDirectory.CreateDirectory
            // is given its path.
            FSTestingFileServiceDirectory.CreateDirectory(directoryInfo.GetFileServiceDirPath());
        }

        #endregion

        #region 属性

        private FSTestingFileServerDirectoryInfo _DirectoryInfo;

        public FSTestingFileServerDirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }
        #endregion

        #region ITestingFileServerDirectory Members

        public TestingFileServerDirectoryInfoBase GetDirectoryInfo()
        {
            return DirectoryInfo;
        }

        public ITestingFileServiceDirectory GetTestingFileServiceDirectory()
        {
            // Uses the path that EnsureExsits returns, after the folder has been created if it was
            // absent.
            var testingFileServiceDirPath = FSDirectory.EnsureExsits(DirectoryInfo.GetFileServiceDirPath());
            return new FSTestingFileServiceDirectory(testingFileServiceDirPath);
        }

        public ITestingFileServiceDirectory GetTestingFileServiceDirWittNotEnsure()
        {
            var testingFileServiceDirPath = DirectoryInfo.GetFileServiceDirPath();
            return new FSTestingFileServiceDirectory(testingFileServiceDirPath);
        }

        #endregion
    }
}

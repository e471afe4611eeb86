/*
 * File-system version of the file server info. The file service folder is the fixed name "FL_SVC"
 * directly under the root given at construction.
 */
using TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem;

namespace TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem
{
    public class FSTestingFileServerDirectoryInfo : TestingFileServerDirectoryInfoBase
    {
        #region Constant

        public const string DIR_NAME_FILESERVICE = "FL_SVC";
        #endregion

        #region Constructor
        public FSTestingFileServerDirectoryInfo(string fileServerDirPath)
        {
            this.FileServerDirPath = fileServerDirPath;
        }
        #endregion

        #region Property
        string _FileServerDirPath;
        public string FileServerDirPath
        {
            get { return _FileServerDirPath; }
            set { _FileServerDirPath = value; }
        }
        #endregion

        #region Untity
        /// <summary>
        /// Forwards to FSDirectory.CombinePath, which is Path.Combine over all segments.
        /// </summary>
        protected string CombinePaths(params string[] paths)
        {
            return FSDirectory.CombinePath(paths);
        }
        #endregion

        #region override of TestingFileServerDirectoryInfoBase

        public override string GetDirPath()
        {
            return this.FileServerDirPath;
        }

        public override string GetFileServiceDirPath()
        {
            // For root "S" this gives "S\FL_SVC". Path.Combine throws if the root is null.
            return this.CombinePaths(this.GetDirPath(), DIR_NAME_FILESERVICE);
        }

        #endregion
    }
}

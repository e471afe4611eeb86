/*
 * Wraps a log-space folder for ILogSpaceDirectory. It holds an FSLogSpaceDirectoryInfo, given
 * directly or built from a path, and hands it back as the base info type. It has no create step of
 * its own.
 */
namespace TelleRio.Biz.Contract.Directory.Log.Extends.FileSystem
{
    public class FSLogSpaceDirectory : ILogSpaceDirectory
    {
        #region ILogSpaceDirectory
        /// <summary>
        /// Settable, so GetDirectoryInfo returns whatever was last assigned.
        /// </summary>
        public FSLogSpaceDirectoryInfo DirectoryInfo
        {
            get { return _DirectoryInfo; }
            set { _DirectoryInfo = value; }
        }
        private FSLogSpaceDirectoryInfo _DirectoryInfo;

        public FSLogSpaceDirectory(FSLogSpaceDirectoryInfo directoryInfo)
        {
            this.DirectoryInfo = directoryInfo;
        }

        public FSLogSpaceDirectory(string dirPath)
            : this(new FSLogSpaceDirectoryInfo(dirPath))
        {
        }

        public LogSpaceDirectoryInfoBase GetDirectoryInfo()
        {
            return this.DirectoryInfo;
        }
        #endregion
    }
}

/*
 * Wraps one file or directory chosen for a zip, with an optional relative path inside the archive;
 * its full path serves as its identity.
 */
using System.IO;


using TelleRio.Support.Packaging.Package;

namespace TelleRio.Support.Packaging.Zip
{
    public class ZipBuildEntry
    {
        #region
        FileSystemInfo fileSystemInfo;

        public ZipBuildEntry(DirectoryInfo dirInfo)
        {
            this.fileSystemInfo = dirInfo;
        }

        /// <summary>
        /// Only directory entries get a relative path from a constructor; file entries need
        /// ReletivePath set afterwards.
        /// </summary>
        public ZipBuildEntry(DirectoryInfo dirInfo, string reletivePath)
        {
            this.fileSystemInfo = dirInfo;
            this.ReletivePath = reletivePath;
        }

        public ZipBuildEntry(string dirPath, string reletivePath)
            : this(new DirectoryInfo(dirPath), reletivePath)
        { }

        public ZipBuildEntry(FileInfo fileInfo)
        {
            this.fileSystemInfo = fileInfo;
        }
        #endregion

        #region 
        public string ReletivePath { get; set; }
        #endregion

        public string GetSID()
        {
            return this.fileSystemInfo.FullName;
        }

        public bool ExsitsReletivePath()
        {
            // An empty string counts as no relative path, the same as null.
            return !string.IsNullOrEmpty(this.ReletivePath);
        }

        public bool IsDirectory()
        {
            return this.fileSystemInfo is DirectoryInfo;
        }

        public bool IsFile()
        {
            return this.fileSystemInfo is FileInfo;
        }

        public T GetFileSystemInfo<T>() where T : FileSystemInfo
        {
            // Returns null when the wrapped object is not a T, so check IsDirectory or IsFile
            // first.
            return this.fileSystemInfo as T;
        }
    }
}

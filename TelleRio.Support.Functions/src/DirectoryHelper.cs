/*
 * Finds a file or folder by name under a root folder, optionally searching subfolders depth-first,
 * and totals the folders, files and bytes in a tree. Lookups return the first match in the order
 * EnumerateDirectories yields it, or null. The totals include the root folder itself.
 */
using System.IO;

namespace TelleRio.Support.Functions
{
    public sealed class DirectoryHelper
    {
        /// <summary>
        /// Running totals that GetDirStatResult adds up from each subfolder through AddTotal; a
        /// null source adds nothing.
        /// </summary>
        public class DirStatResult
        {
            public int TotalDirCount;
            public int TotalFileCount;
            public long TotalFileLength;

            public DirStatResult()
            {
                this.TotalDirCount = 0;
                this.TotalFileCount = 0;
                this.TotalFileLength = 0;
            }

            public void AddTotal(DirStatResult src)
            {
                if(src == null)
                {
                    return;
                }
                this.TotalDirCount += src.TotalDirCount;
                this.TotalFileCount += src.TotalFileCount;
                this.TotalFileLength += src.TotalFileLength;
            }
        }

        /// <summary>
        /// Checks dirInfo itself first, then each child subtree in turn. With root\x\a.txt and
        /// root\y\a.txt, the first of x or y that is enumerated wins. fileName may also be a
        /// relative path such as sub\a.txt.
        /// </summary>
        public static string LookupFilePathByFileName(string fileName, DirectoryInfo dirInfo, bool recursed)
        {
            // A missing root gives null instead of an exception.
            if (dirInfo == null || !dirInfo.Exists)
            {
                return null;
            }

            string tmpFilePath = Path.Combine(dirInfo.FullName, fileName);

            if (File.Exists(tmpFilePath))
            {
                return tmpFilePath;
            }
            else if (!recursed)
            {
                return null;
            }
            else
            {
                foreach (var item in dirInfo.EnumerateDirectories())
                {
                    tmpFilePath = LookupFilePathByFileName(fileName, item, recursed);

                    if (tmpFilePath != null)
                    {
                        return tmpFilePath;
                    }
                }

                return null;
            }
        }

        public static string LookupFilePathByFileName(string fileName, string dirPath, bool recursed)
        {
            return LookupFilePathByFileName(fileName, new DirectoryInfo(dirPath), recursed);
        }

        public static string LookupDirPathByDirName(string dirName, DirectoryInfo dirInfo_parent, bool recursed)
        {
            if (dirInfo_parent == null || !dirInfo_parent.Exists)
            {
                return null;
            }

            // If dirName is rooted, Path.Combine returns dirName itself, so the test checks that
            // absolute path.
            string tmpDirPath = Path.Combine(dirInfo_parent.FullName, dirName);

            if (Directory.Exists(tmpDirPath))
            {
                return tmpDirPath;
            }
            else if (!recursed)
            {
                return null;
            }
            else
            {
                foreach (var item in dirInfo_parent.EnumerateDirectories())
                {
                    tmpDirPath = LookupDirPathByDirName(dirName, item, recursed);

                    if (tmpDirPath != null)
                    {
                        return tmpDirPath;
                    }
                }

                return null;
            }
        }

        public static DirectoryInfo CreateDirectory(string dirPath)
        {
            return Directory.CreateDirectory(dirPath);
        }

        public static DirStatResult GetDirStatResult(string dirPath)
        {
            var ret = new DirStatResult();

            var dirInfo = new DirectoryInfo(dirPath);

            // A missing folder gives all-zero totals.
            if (!dirInfo.Exists)
            {
                return ret;
            }

            foreach (var childDirInfo in dirInfo.EnumerateDirectories())
            {
                var result = DirectoryHelper.GetDirStatResult(childDirInfo.FullName);
                ret.AddTotal(result);
            }

            // Counts this folder, so a root with two empty subfolders gives TotalDirCount 3 and
            // TotalFileCount 0.
            ++ret.TotalDirCount;

            foreach (var fileInfo in dirInfo.EnumerateFiles())
            {
                ++ret.TotalFileCount;
                // Lengths are summed as long so large trees do not overflow an int.
                ret.TotalFileLength += fileInfo.Length;
            }

            return ret;
        }
    }
}

/*
 * Small static helpers that create a folder when it is missing and combine path segments.
 */
using System.IO;

namespace TelleRio.Biz.Contract.Directory.Common.Extends.FileSystem
{
    public sealed class FSDirectory
    {
        /// <summary>
        /// Returns the same path it was given, so a call can wrap a path expression inline.
        /// Directory.CreateDirectory also creates any missing parent folders.
        /// </summary>
        public static string EnsureExsits(string dirPath)
        {
            if (!System.IO.Directory.Exists(dirPath))
            {
                System.IO.Directory.CreateDirectory(dirPath);
            }

            return dirPath;
        }

        public static string CombinePath(params string[] paths)
        {
            return System.IO.Path.Combine(paths);
        }
    }
}

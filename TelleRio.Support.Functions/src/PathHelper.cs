/*
 * Builds a relative path from a main directory to a file, comparing whole backslash-separated
 * segments and ignoring case. IsRelativePath recognises a result only by its leading "..\".
 */
namespace TelleRio.Support.Functions
{
    public class PathHelper
    {
        public const string RELATIVE_PATH_FLAG = @"..\";

        /// <summary>
        /// 该方法比Path.GetRelativePath后端所有的路径都有相对性
        /// </summary>
        /// <param name="mainDir">语料主目录,要以\结尾</param>
        /// <param name="fullFilePath">语料全路径</param>
        /// <returns></returns>
        public static string GetRelativePath(string mainDir, string fullFilePath)
        {
            string dirSplit = "\\";
            if (!mainDir.EndsWith(dirSplit))
            {
                mainDir += dirSplit;
            }

            int pos = -1;

            //比俩路径的指数
            int index = mainDir.IndexOf(dirSplit);
            // Tracing main "C:\a\b\" and file "C:\a\c\f.txt": prefixes "C:\" and "C:\a\" match, so
            // pos is 5. "C:\a\b\" does not match, so the loop stops. The rest is "c\f.txt", and
            // one remaining separator in main adds "..\", giving "..\c\f.txt".
            while (index >= 0)
            {
                index++;
                // If even the first segment differs, for example a different drive, pos stays -1
                // and the full path is returned unchanged.
                if (string.Compare(mainDir, 0, fullFilePath, 0, index, true) != 0)
                {
                    break;
                }
                pos = index;
                index = mainDir.IndexOf(dirSplit, index);
            }

            //截取比pos长的剩余子串
            if (pos >= 0)
            {
                fullFilePath = fullFilePath.Substring(pos );
                index = mainDir.IndexOf(dirSplit, pos);
                while (index >= 0)
                {
                    fullFilePath = ".." + dirSplit + fullFilePath;
                    index = mainDir.IndexOf(dirSplit, index + 1);
                }
            }

            return fullFilePath;
        }

        //相对路径时，一定有..开头
        public static bool IsRelativePath(string path)
        {
            return path.StartsWith(RELATIVE_PATH_FLAG);
        }
    }
}

/*
 * Locates a paper's data package directory. Lookup tries the lookup directories in the order given
 * and returns the first one holding a subdirectory named after the paper SID. The result wraps the
 * SID together with that full path.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage
{
    /// <summary>
    /// 试卷数据包目录路径：查找目录下以试卷SID命名的子目录。
    /// </summary>
    public class PaperDataPackageDirPath
    {
        /// <summary>
        /// 依次在查找目录中找试卷SID命名的子目录，找不到返回空。
        /// </summary>
        public static PaperDataPackageDirPath Lookup(String paperSID, IEnumerable<String> lookupDirPaths)
        {
            foreach (String lookupDirPath in lookupDirPaths)
            {
                String dirPath = Path.Combine(lookupDirPath, paperSID);
                if (System.IO.Directory.Exists(dirPath))
                {
                    return new PaperDataPackageDirPath(paperSID, dirPath);
                }
            }
            // Returns null when no directory matches, including when the lookup list is empty, so
            // callers must check the result.
            return null;
        }

        public PaperDataPackageDirPath(String paperSID, String dirPath)
        {
            PaperSID = paperSID;
            DirPath = dirPath;
        }

        public String PaperSID { get; protected set; }

        public String DirPath { get; protected set; }
    }
}

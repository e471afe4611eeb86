/*
 * Keeps one shared, lazily created list of directory paths for finding papers. AddDirPath rejects
 * null or empty input and skips paths already present, so each path is stored once, in the order
 * it was first added. Both enumeration methods return that same live list, so callers see later
 * adds, removes and clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Support.Functions;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup
{
    /// <summary>
    /// 试卷查找目录注册器
    /// </summary>
    public class TRPaperLookupDirectoryRegistry : ITRPaperLookupPathCollection
    {
        /// <summary>
        /// 试卷查找目录路径集
        /// </summary>
        private List<String> paperLookupDirPaths;
        /// <summary>
        /// 单例实例
        /// </summary>
        private static TRPaperLookupDirectoryRegistry _instance;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        private TRPaperLookupDirectoryRegistry()
        {
            // The list starts empty; entries keep insertion order because List.Add appends.
            paperLookupDirPaths = new List<string>();
        }

        /// <summary>
        /// 获取试卷查找目录注册器实例
        /// </summary>
        /// <returns></returns>
        public static TRPaperLookupDirectoryRegistry GetInstance()
        {
            // The first call creates the instance and every later call returns that same object,
            // so all callers share one path list.
            if (_instance == null)
            {
                _instance = new TRPaperLookupDirectoryRegistry();
            }
            return _instance;
        }

        /// <summary>
        /// 清除试卷查找路径
        /// </summary>
        public void Clear()
        {
            this.paperLookupDirPaths.Clear();
        }

        /// <summary>
        /// 指定路径是否已被注册为试卷查找路径
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        public bool ExistsDirPath(string dirPath)
        {
            // List.Contains uses ordinal, case-sensitive string equality, so "C:\Papers" and
            // "c:\papers\" count as different paths.
            return this.paperLookupDirPaths.Contains(dirPath);
        }

        /// <summary>
        /// 添加注册试卷查找路径
        /// </summary>
        /// <param name="dirPath"></param>
        public void AddDirPath(string dirPath)
        {
            // Empty strings are rejected as well as null, both with ArgumentNullException.
            if (String.IsNullOrEmpty(dirPath))
            {
                throw new System.ArgumentNullException();
            }
            // Re-adding a registered path does nothing, which keeps entries unique.
            if (!this.ExistsDirPath(dirPath))
            {
                this.paperLookupDirPaths.Add(dirPath);
            }
        }

        /// <summary>
        /// 删除试卷查找路径
        /// </summary>
        /// <param name="dirPath"></param>
        /// <returns></returns>
        public bool RemoveDirPath(string dirPath)
        {
            // Returns false when the path was never registered; since duplicates never get in, one
            // removal fully drops a path.
            return this.paperLookupDirPaths.Remove(dirPath);
        }

        /// <summary>
        /// 枚举所有已注册的试卷查找路径
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> EnumDirPaths()
        {
            // Returns the list itself rather than a copy, so changing the registry during a
            // foreach over the result throws InvalidOperationException.
            return this.paperLookupDirPaths;
        }

        public IEnumerable<string> GetTestingRunPaperLookupDirPaths()
        {
            // Same live list as EnumDirPaths, exposed through the ITRPaperLookupPathCollection
            // member.
            return this.paperLookupDirPaths;
        }
    }
}

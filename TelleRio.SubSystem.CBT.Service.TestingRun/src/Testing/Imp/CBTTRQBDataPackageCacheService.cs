/*
 * Opens per-paper question bank data packages, stored as SQLite files under a cache directory in
 * the layout cache dir/testing SID/paper SID.db. Each file gets one DAO factory, which is created
 * on its first request and reused after that. A package missing from disk raises
 * FileNotFoundException before any connection string is built.
 */
using System.Collections.Generic;
using System.IO;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp
{
    /// <summary>
    /// 题库数据包缓存：每场考试每份试卷一个题库数据包文件（缓存目录/考试SID/试卷SID.db）。
    /// </summary>
    public class CBTTRQBDataPackageCacheService
    {
        private readonly string cacheDirPath;
        private readonly Dictionary<string, ICBTQBDAOFactory> factorys = new Dictionary<string, ICBTQBDAOFactory>();

        public CBTTRQBDataPackageCacheService(string cacheDirPath)
        {
            this.cacheDirPath = cacheDirPath;
        }

        /// <summary>
        /// 获取试卷题库数据包文件路径
        /// </summary>
        public string GetDataPackageFilePath(string testingSID, string paperSID)
        {
            // For example, cache dir "cache", testing T1 and paper P1 give cache/T1/P1.db, using
            // the platform's path separator.
            return Path.Combine(cacheDirPath, testingSID, paperSID + ".db");
        }

        /// <summary>
        /// 获取试卷题库数据包的数据访问工厂
        /// </summary>
        public ICBTQBDAOFactory GetCBTQBDAOFactory(string testingSID, string paperSID)
        {
            string filePath = GetDataPackageFilePath(testingSID, paperSID);
            ICBTQBDAOFactory factory;
            // The full file path is the cache key, so the existence check runs only until a
            // factory has been stored for that path.
            if (!factorys.TryGetValue(filePath, out factory))
            {
                if (!System.IO.File.Exists(filePath))
                    throw new FileNotFoundException("QB data package not in cache", filePath);
                factory = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath));
                factorys.Add(filePath, factory);
            }
            return factory;
        }
    }
}

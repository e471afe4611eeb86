/*
 * Keeps an in-memory pool of marking databases, one per pair of testing SID and paper SID, each
 * registered under the name the two SIDs form. A caller first creates a pair's database. It can
 * then copy metadata into it from a source DAO factory: each source export gives a reader, and an
 * import on a DAO factory wrapped around the cached database's DataSet consumes it. The remove and
 * stat methods build the same kind of wrapper to delete or count those records. Every load, remove
 * and stat call throws ArgumentNullException when the pair's database has not been created yet, so
 * creation must come first.
 */
using System;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct.ADONet.DS;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.ADONet.DS;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp
{
    public class NCRECBMMKMetadataCacheService
    {
        /// <summary>
        /// Instance field, not static, so each service instance has its own pool. It is created
        /// once in the constructor and never reassigned; every lookup, add and removal goes through
        /// it by formatted name.
        /// </summary>
        private ADONetDSNCRECBMMKDatabasePool cbmmkDatabasePool;

        #region 辅助方法 - FormatDBName

        /// <summary>
        /// Joins the two SIDs with an underscore, so ("T01", "P02") gives "T01_P02". Distinct pairs
        /// can share a name when an SID contains an underscore: ("A_B", "C") and ("A", "B_C") both
        /// give "A_B_C".
        /// </summary>
        private static string FormatDBName(string trTestingSID, string trPaperSID)
        {
            return String.Format("{0}_{1}", trTestingSID, trPaperSID);
        }

        #endregion
        #region 构造方法 - NCRECBMMKMetadataCacheService
        public NCRECBMMKMetadataCacheService()
        {
            this.cbmmkDatabasePool = new ADONetDSNCRECBMMKDatabasePool();
        }
        #endregion

        #region 缓存相关 - ExistsCBMMKDatabase
        /// <summary>
        /// Reports whether the pair's database is in this instance's pool, looked up by the
        /// formatted name.
        /// </summary>
        public bool ExistsCBMMKDatabase(string trTestingSID, string trPaperSID)
        {
            string dbName = FormatDBName(trTestingSID, trPaperSID);
            return this.cbmmkDatabasePool.ExistsDatabaseByName(dbName);
        }
        #endregion
        #region 缓存相关 - CreateCBMMKDatabaseToCache
        /// <exception cref="System.ArgumentException">若trTestingSID、trPaperSID的配对已经存在时则抛出</exception>
        public ADONetDSNCRECBMMKDatabase CreateCBMMKDatabaseToCache(string trTestingSID, string trPaperSID, INCRECBMMKDAOFactory cbmmkDAOFactory_src)
        {
            string dbName = FormatDBName(trTestingSID, trPaperSID);
            if (this.cbmmkDatabasePool.ExistsDatabaseByName(dbName))
            {
                throw new System.ArgumentException(String.Format("dbName:{0} 已存在", dbName));
            }

            // The new database is added to the pool before it is returned. Later Get, Load, Remove
            // and stat calls for the same pair therefore find this same object.
            var d = ADONetDSNCRECBMMKDatabase.CreateDatabase(dbName);
            this.cbmmkDatabasePool.AddDatabase(d);
            return d;
        }
        #endregion
        #region 缓存相关 - GetCBMMKDatabase
        public ADONetDSNCRECBMMKDatabase GetCBMMKDatabase(string trTestingSID, string trPaperSID)
        {
            string dbName = FormatDBName(trTestingSID, trPaperSID);
            // Checking existence first makes a missing pair return null instead of reaching
            // GetDatabaseByName with an unknown name.
            if (!this.cbmmkDatabasePool.ExistsDatabaseByName(dbName))
            {
                return null;
            }

            return this.cbmmkDatabasePool.GetDatabaseByName(dbName);
        }
        #endregion
        #region 缓存相关 - GetCBMMKDAOFactory
        public INCRECBMMKDAOFactory GetCBMMKDAOFactory(string trTestingSID, string trPaperSID)
        {
            var d = this.GetCBMMKDatabase(trTestingSID, trPaperSID);
            // Builds a new DAO factory over the cached database's DataSet on every call. It
            // returns null when the pair has no cached database.
            return d != null ? new ADONetDSNCRECBMMKDAOFactory(d.DataSet) : null;
        }
        #endregion

        #region 缓存相关 - RemoveCBTQBDatabasesWithAllToCache
        /// <summary>
        /// 清除所有缓存
        /// </summary>
        public void RemoveCBTQBDatabasesWithAllToCache()
        {
            // Affects every pair at once, not just one testing and paper.
            this.cbmmkDatabasePool.ClearDatabases();
        }
        #endregion
        #region 缓存相关 - RemoveCBTQBDatabaseToCache
        public bool RemoveCBTQBDatabaseToCache(string trTestingSID, string trPaperSID)
        {
            string dbName = FormatDBName(trTestingSID, trPaperSID);
            // Passes through whatever the pool reports for removing the formatted name.
            return this.cbmmkDatabasePool.RemoveDatabaseByName(dbName);
        }
        #endregion

        #region 缓存相关 - LoadMKBasicMetadataToCacheByAll
        /// <summary>
        /// Copies the exam, testing and assessment records in that order. The export calls take no
        /// filter arguments, unlike the paper-level load, so they ask the source for all records
        /// rather than only this pair's records. The two SID parameters serve only to find the
        /// target database.
        /// </summary>
        public void LoadMKBasicMetadataToCacheByAll(string trTestingSID, string trPaperSID, INCRECBMMKDAOFactory cbmmkDAOFactory_src)
        {

            var d = GetCBMMKDatabase(trTestingSID, trPaperSID);
            if (d == null)
            {
                throw new System.ArgumentNullException(String.Format("database:{0}_{1}", trTestingSID, trPaperSID));
            }

            var tar_dataset = d.DataSet;
            var tar_mkDAOFactory = new ADONetDSNCRECBMMKDAOFactory(tar_dataset);

            #region 加载CBM_MK_EXAM
            // Each using block disposes its reader before the next table's export starts, so only
            // one source reader is open at a time.
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingExamDAO().ExportMKExamRecords())
            {
                tar_mkDAOFactory.GetCBMMarkingExamDAO().ImportMKExamRecords(reader);
            }
            #endregion

            #region 加载CBM_MK_TESTING
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingTestingDAO().ExportMKTestingRecords())
            {
                tar_mkDAOFactory.GetCBMMarkingTestingDAO().ImportMKTestingRecords(reader);
            }
            #endregion

            #region 加载CBM_MK_ASSESSMENT
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingAssessmentDAO().ExportMKAssessmentRecords())
            {
                tar_mkDAOFactory.GetCBMMarkingAssessmentDAO().ImportMKAssessmentRecords(reader);
            }
            #endregion
        }
        #endregion
        #region 缓存相关 - LoadMKPaperMetadataToCacheByTRPaperSID
        /// <summary>
        /// Copies the paper-level tables in the order item standard, item, unit, paper. Each source
        /// export is filtered by the testing SID and paper SID pair.
        /// </summary>
        public void LoadMKPaperMetadataToCacheByTRPaperSID(string trTestingSID, string trPaperSID, INCRECBMMKDAOFactory cbmmkDAOFactory_src)
        {
            var d = GetCBMMKDatabase(trTestingSID, trPaperSID);
            if (d == null)
            {
                throw new System.ArgumentNullException(String.Format("database:{0}", trTestingSID));
            }

            var tar_dataset = d.DataSet;
            var tar_mkDAOFactory = new ADONetDSNCRECBMMKDAOFactory(tar_dataset);

            #region CBM_MK_ITEM_STANDARD
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingItemStandardDAO().ExportMKItemStandardRecordsByTRPaperSID(trTestingSID, trPaperSID))
            {
                tar_mkDAOFactory.GetCBMMarkingItemStandardDAO().ImportMKItemStandardRecords(reader);
            }
            #endregion
            #region CBM_MK_ITEM
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingItemDAO().ExportMKItemRecordsByTRPaperSID(trTestingSID, trPaperSID))
            {
                tar_mkDAOFactory.GetCBMMarkingItemDAO().ImportMKItemRecords(reader);
            }
            #endregion
            #region CBM_MK_UNIT
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingUnitDAO().ExportMKUnitRecordsByTRPaperSID(trTestingSID, trPaperSID))
            {
                tar_mkDAOFactory.GetCBMMarkingUnitDAO().ImportMKUnitRecords(reader);
            }
            #endregion
            #region CBM_MK_PAPER
            using (var reader = cbmmkDAOFactory_src.GetCBMMarkingPaperDAO().ExportMKPaperRecordsByTRPaperSID(trTestingSID, trPaperSID))
            {
                tar_mkDAOFactory.GetCBMMarkingPaperDAO().ImportMKPaperRecords(reader);
            }
            #endregion
        }
        #endregion

        #region 缓存相关 - RemoveMKBasicMetadataToCacheByAll
        /// <summary>
        /// Deletes through a DAO factory over the cached DataSet in the order assessment, testing,
        /// exam, the reverse of the basic load order. These deletes take no pair filter.
        /// </summary>
        public void RemoveMKBasicMetadataToCacheByAll(string trTestingSID, string trPaperSID)
        {
            var d = GetCBMMKDatabase(trTestingSID, trPaperSID);
            if (d == null)
            {
                throw new System.ArgumentNullException(String.Format("database:{0}_{1}", trTestingSID, trPaperSID));
            }

            INCRECBMMKDAOFactory mk = new ADONetDSNCRECBMMKDAOFactory(d.DataSet);
            mk.GetCBMMarkingAssessmentDAO().DeleteMKAssessmentRecords();
            mk.GetCBMMarkingTestingDAO().DeleteMKTestingRecords();
            mk.GetCBMMarkingExamDAO().DeleteMKExamRecords();
        }
        #endregion
        #region 缓存相关 - RemoveMKPaperMetadataToCacheByTRPaperSID
        /// <summary>
        /// Deletes only the pair's paper-level records, in the same order they are loaded: item
        /// standard, item, unit, paper.
        /// </summary>
        public void RemoveMKPaperMetadataToCacheByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            var d = GetCBMMKDatabase(trTestingSID, trPaperSID);
            if (d == null)
            {
                throw new System.ArgumentNullException(String.Format("database:{0}_{1}", trTestingSID, trPaperSID));
            }

            INCRECBMMKDAOFactory mk = new ADONetDSNCRECBMMKDAOFactory(d.DataSet);
            mk.GetCBMMarkingItemStandardDAO().DeleteMKItemStandardRecordsByTRPaperSID(trTestingSID, trPaperSID);
            mk.GetCBMMarkingItemDAO().DeleteMKItemRecordsByTRPaperSID(trTestingSID, trPaperSID);
            mk.GetCBMMarkingUnitDAO().DeleteMKUnitRecordsByTRPaperSID(trTestingSID, trPaperSID);
            mk.GetCBMMarkingPaperDAO().DeleteMKPaperRecordsByTRPaperSID(trTestingSID, trPaperSID);
        }
        #endregion
        #region 缓存相关 - MKPaperMetadataStat

        /// <summary>
        /// Plain counter holder filled by the stat method below. Each field stays 0 unless that
        /// method sets it.
        /// </summary>
        public class MKPaperMetadataStat
        {
            public int MKExamRecordCount = 0;
            public int MKTestingRecordCount = 0;
            public int MKAssessmentRecordCount = 0;
            public int MKPaperRecordCount = 0;
            public int MKUnitRecordCount = 0;
            public int MKItemRecordCount = 0;
            public int MKItemStandardCount = 0;
        }

        /// <summary>
        /// The first three counts are taken over the whole exam, testing and assessment tables of
        /// the cached database. The remaining four are filtered by the testing SID and paper SID
        /// pair, which mirrors how the two load methods fill them.
        /// </summary>
        public MKPaperMetadataStat GetMKPaperMetadataStatByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            var d = GetCBMMKDatabase(trTestingSID, trPaperSID);
            if (d == null)
            {
                throw new System.ArgumentNullException(String.Format("database:{0}_{1}", trTestingSID, trPaperSID));
            }

            MKPaperMetadataStat ret = new MKPaperMetadataStat();

            INCRECBMMKDAOFactory mk = new ADONetDSNCRECBMMKDAOFactory(d.DataSet);
            ret.MKExamRecordCount = mk.GetCBMMarkingExamDAO().LoadMKExamRecordCountByAll();
            ret.MKTestingRecordCount = mk.GetCBMMarkingTestingDAO().LoadMKTestingRecordCountByAll();
            ret.MKAssessmentRecordCount = mk.GetCBMMarkingAssessmentDAO().LoadMKAssessmentRecordCountByAll();
            ret.MKPaperRecordCount = mk.GetCBMMarkingPaperDAO().LoadMKPaperRecordCountByTRPaperSID(trTestingSID, trPaperSID);
            ret.MKUnitRecordCount = mk.GetCBMMarkingUnitDAO().LoadMKUnitRecordCountByTRPaperSID(trTestingSID, trPaperSID);
            ret.MKItemRecordCount = mk.GetCBMMarkingItemDAO().LoadMKItemRecordCountByTRPaperSID(trTestingSID, trPaperSID);
            ret.MKItemStandardCount = mk.GetCBMMarkingItemStandardDAO().LoadMKItemStandardRecordCountByTRPaperSID(trTestingSID, trPaperSID);
            return ret;
        }

        #endregion
    }
}

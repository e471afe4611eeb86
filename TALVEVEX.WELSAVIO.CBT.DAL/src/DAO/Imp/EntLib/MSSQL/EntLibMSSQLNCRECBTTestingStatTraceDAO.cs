/*
 * Reads, writes, deletes and bulk-moves rows of the WELSAVIO_CBT_TESTING_STAT_TRACES table,
 * selected by TESTING alone or combined with CREATOR, ORG_CODE or CREATE_FLAG. Each method builds
 * its SQL text, creates a command through the inherited GetSqlStringCommand on the base class's
 * Database, adds parameters and runs it. The methods share no state beyond that Database. Load
 * methods turn rows into entities while the reader is open, whereas the export method hands an
 * open reader to its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using System.Data;
using System.Data.Common;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Data access for WELSAVIO_CBT_TESTING_STAT_TRACES, keyed mainly by TESTING. Every query binds its
    /// values as parameters and never splices them into the SQL text.
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingStatTraceDAO : EntLibMSSQLDAO, INCRECBTTestingStatTraceDAO
    {
        /// <summary>
        /// The connection string goes unchanged to the EntLibMSSQLDAO base, which supplies the
        /// Database used by every method here.
        /// </summary>
        public EntLibMSSQLNCRECBTTestingStatTraceDAO(string connectionString) : base(connectionString) { }

        #region INCRECBTTestingStatTraceDAO Members

        /// <summary>
        /// Uses the base per-row import helper with the table's field list, so the reader's columns
        /// must match TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.GetFields(). Returns the count the helper
        /// reports.
        /// </summary>
        public int ImportTestingStateTraceRecords(System.Data.IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBT_TESTING_STAT_TRACES", TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.GetFields());
        }

        /// <summary>
        /// Uses the same table and field list as the per-row import but goes through the base
        /// class's batch helper, so the reader's columns must match that same field list.
        /// </summary>
        public int ImportTestingStateTraceRecordsForBatch(System.Data.IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "WELSAVIO_CBT_TESTING_STAT_TRACES", TABLE_WELSAVIO_CBT_TESTING_STAT_TRACES.GetFields());
        }

        /// <summary>
        /// The reader is returned open and is not disposed here, so the caller owns it and must
        /// dispose it when done.
        /// </summary>
        public System.Data.IDataReader ExportTestingStateTraceRecordsByTesting(string testing)
        {
            string sqlCommand = "select * from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(sqlComObj);
        }

        /// <summary>
        /// Removes every trace of one testing, whatever its creator or org, and returns the
        /// affected-row count from ExecuteNonQuery. Zero means no rows matched.
        /// </summary>
        public int DeleteTestingStateTraceRecordsByTesting(string testing)
        {
            string sqlCommand = "delete from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(sqlComObj);
        }

        /// <summary>
        /// Inserts one row with all eight columns. The date and int fields pass through
        /// SQLValue.FromDateTime and SQLValue.FromInt before binding, while the string fields are
        /// bound as they are. Returns the affected-row count.
        /// </summary>
        public int InsertTestingStateTrace(WELSAVIO_CBT_TESTING_STAT_TRACE entity)
        {
            string sqlCommand = "insert into WELSAVIO_CBT_TESTING_STAT_TRACES(SID,TESTING,CREATOR,CREATE_TIME,CREATE_FLAG,ORG_CODE,ORG_ROLE,REPORT) values(@SID,@TESTING,@CREATOR,@CREATE_TIME,@CREATE_FLAG,@ORG_CODE,@ORG_ROLE,@REPORT)";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "SID", DbType.String, entity.SID);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(sqlComObj, "CREATOR", DbType.String, entity.CREATOR);
            Database.AddInParameter(sqlComObj, "CREATE_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.CREATE_TIME));
            Database.AddInParameter(sqlComObj, "CREATE_FLAG", DbType.Int32, SQLValue.FromInt(entity.CREATE_FLAG));
            Database.AddInParameter(sqlComObj, "ORG_CODE", DbType.String, entity.ORG_CODE);
            Database.AddInParameter(sqlComObj, "ORG_ROLE", DbType.Int32, SQLValue.FromInt(entity.ORG_ROLE));
            Database.AddInParameter(sqlComObj, "REPORT", DbType.String, entity.REPORT);
            return Database.ExecuteNonQuery(sqlComObj);
        }

        /// <summary>
        /// Narrower than DeleteTestingStateTraceRecordsByTesting: only rows that match both testing
        /// and creator are deleted, so traces from other creators for the same testing stay.
        /// </summary>
        public int DeleteTestingStateTraceByTestingAndCreator(string testing, string creator)
        {
            string sqlCommand = "delete from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING and CREATOR=@CREATOR";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            Database.AddInParameter(sqlComObj, "CREATOR", DbType.String, creator);
            return Database.ExecuteNonQuery(sqlComObj);
        }

        public List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTestingAndCreator(string testing, string creator)
        {
            string sqlCommand = "select * from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING and CREATOR=@CREATOR";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            Database.AddInParameter(sqlComObj, "CREATOR", DbType.String, creator);
            // MakeAllFromDataReader is called inside the using block, so the entities are built
            // before the reader is disposed.
            using (IDataReader dataReader = Database.ExecuteReader(sqlComObj))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Works the same way as the creator-filtered load but matches every trace of the testing.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTesting(string testing)
        {
            string sqlCommand = "select * from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            using (IDataReader dataReader = Database.ExecuteReader(sqlComObj))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeAllFromDataReader(dataReader);
            }
        }
        /// <summary>
        /// Filters by testing and ORG_CODE and ignores creator and flag. The result is built the
        /// same way as in the other loads.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_STAT_TRACE> LoadTestingStateTracesByTestingAndOrg(string testing, string orgCode)
        {
            string sqlCommand = "select * from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING and ORG_CODE=@ORG_CODE";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            Database.AddInParameter(sqlComObj, "ORG_CODE", DbType.String, orgCode);
            using (IDataReader dataReader = Database.ExecuteReader(sqlComObj))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Uses a three-field filter but returns a single entity built by MakeFromDataReader
        /// instead of a list. The query has no ORDER BY, so when several rows match, which one
        /// comes first depends on the database.
        /// </summary>
        public WELSAVIO_CBT_TESTING_STAT_TRACE LoadFirstTestingStateTraceByTestingAndOrgAndCreateFlag(string testing, string orgCode, int createFlag)
        {
            string sqlCommand = "select * from WELSAVIO_CBT_TESTING_STAT_TRACES where TESTING=@TESTING and ORG_CODE=@ORG_CODE and CREATE_FLAG=@CREATE_FLAG";
            DbCommand sqlComObj = GetSqlStringCommand(Database, sqlCommand);
            Database.AddInParameter(sqlComObj, "TESTING", DbType.String, testing);
            Database.AddInParameter(sqlComObj, "ORG_CODE", DbType.String, orgCode);
            Database.AddInParameter(sqlComObj, "CREATE_FLAG", DbType.String, createFlag);
            using (IDataReader dataReader = Database.ExecuteReader(sqlComObj))
            {
                return WELSAVIO_CBT_TESTING_STAT_TRACE.MakeFromDataReader(dataReader);
            }
        }

        #endregion
    }
}

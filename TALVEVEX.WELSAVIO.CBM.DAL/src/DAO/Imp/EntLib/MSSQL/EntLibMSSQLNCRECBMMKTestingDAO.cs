/*
 * Reads and writes the marking testings table on SQL Server through the Database object it
 * inherits, after handing the connection string to its base class. The bulk methods (import, batch
 * import, export, delete all) take the table name from
 * NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_TESTINGS. The single-record methods write the same
 * table name into their SQL and filter with @-parameters on SID, MK_EXAM, CODE or TR_TESTING_SID.
 * The two export methods return an open IDataReader that the caller must dispose. The Load methods
 * that build entities dispose their reader before returning.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct.MSSQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;


namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLib的MSSQL网考评卷考试场次记录访问对象类
    /// </summary>
    public class EntLibMSSQLNCRECBMMKTestingDAO : EntLibMSSQLDAO, INCRECBMMKTestingDAO
    {
        /// <summary>
        /// The connection string goes to the base class unchanged, and every method here runs
        /// against the Database it sets up.
        /// </summary>
        public EntLibMSSQLNCRECBMMKTestingDAO(string connectionString)
            : base(connectionString)
        {
        }


        /// <summary>
        /// Imports row by row into the testings table. The field list from
        /// TABLE_WELSAVIO_CBM_MK_TESTINGS decides which columns of the source reader are copied.
        /// Returns the count reported by ImportRecordsForEach.
        /// </summary>
        public int ImportMKTestingRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_TESTINGS,
                TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields());
        }
        /// <summary>
        /// Uses the batch helper instead of the row-by-row helper, with the same table and field
        /// list, so both imports accept the same source reader layout.
        /// </summary>
        public int ImportMKTestingRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatchWithoutTrans(dataReader, NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_TESTINGS,
                TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields());
        }
        public IDataReader ExportMKTestingRecords()
        {
            // Every column of every row is selected with no filter, so the reader's columns follow
            // the table's own column order.
            String sqlText = "select * from " + NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_TESTINGS;
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            // The reader is returned still open and is not wrapped in using, so the caller owns it
            // and must dispose it to release the connection.
            return Database.ExecuteReader(sqlCmd);
        }
        public int DeleteMKTestingRecords()
        {
            // No WHERE clause: this clears the whole table, and ExecuteNonQuery returns the number
            // of rows removed, which is 0 on an empty table.
            String sqlText = "delete from " + NCREMSSQLCBMDatabase.TABLE_WELSAVIO_CBM_MK_TESTINGS;
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            return Database.ExecuteNonQuery(sqlCmd);
        }
        public int InsertMarkingTesting(WELSAVIO_CBM_MARKING_TESTING entity)
        {
            // The table name is written out here, but it matches TABLE_WELSAVIO_CBM_MK_TESTINGS, so
            // import, export and delete touch the same table as these methods. Renaming one
            // requires renaming both.
            String sqlText = "insert into WELSAVIO_CBM_MARKING_TESTINGS(" +
                "SID,MK_EXAM,NAME,CODE,TR_TESTING_SID) " +
                "values(@SID,@MK_EXAM,@NAME,@CODE,@TR_TESTING_SID)";
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            // All five values are bound as DbType.String, and each parameter name matches its
            // @-placeholder in the SQL text above.
            Database.AddInParameter(sqlCmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(sqlCmd, "MK_EXAM", DbType.String, entity.MK_EXAM);
            Database.AddInParameter(sqlCmd, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(sqlCmd, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(sqlCmd, "TR_TESTING_SID", DbType.String, entity.TR_TESTING_SID);
            // Returns the affected row count, which is 1 when the insert succeeds.
            return Database.ExecuteNonQuery(sqlCmd);
        }
        public int DeleteMarkingTestingBySID(string markingTestingSID)
        {
            // Returns 0 when no row has the given SID, so callers can tell a missing record from a
            // deleted one.
            String sqlText = "delete from WELSAVIO_CBM_MARKING_TESTINGS where SID=@SID";
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(sqlCmd, "SID", DbType.String, markingTestingSID);
            return Database.ExecuteNonQuery(sqlCmd);
        }
        public WELSAVIO_CBM_MARKING_TESTING LoadMarkingTestingBySID(string markingTestingSID)
        {
            String sqlText = "select * from WELSAVIO_CBM_MARKING_TESTINGS where SID=@SID";
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(sqlCmd, "SID", DbType.String, markingTestingSID);
            // The using block disposes the reader right after MakeFromDataReader returns, so the
            // entity must be fully built from the reader inside that call.
            using (IDataReader dataReader = Database.ExecuteReader(sqlCmd))
            {
                return WELSAVIO_CBM_MARKING_TESTING.MakeFromDataReader(dataReader);
            }
        }
        public List<WELSAVIO_CBM_MARKING_TESTING> LoadMarkingTestingsByExam(String exam)
        {
            String sqlText = "select * from WELSAVIO_CBM_MARKING_TESTINGS where MK_EXAM=@MK_EXAM";
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(sqlCmd, "MK_EXAM", DbType.String, exam);
            using (IDataReader dataReader = Database.ExecuteReader(sqlCmd))
            {
                // Builds every matching row into the list before the reader is disposed; the rows
                // belong to a single MK_EXAM value.
                return WELSAVIO_CBM_MARKING_TESTING.MakeAllFromDataReader(dataReader);
            }
        }
        public int LoadMarkingTestingCountBySID(string markingTestingSID)
        {
            String sqlText = "select count(*) from WELSAVIO_CBM_MARKING_TESTINGS where SID=@SID";
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(sqlCmd, "SID", DbType.String, markingTestingSID);
            // count(*) returns one scalar row even when nothing matches, so a result of 0 means
            // the SID is absent.
            Object obj = Database.ExecuteScalar(sqlCmd);
            return SQLValue.GetInt(obj);
        }

        public int LoadMarkingTestingCountByCode(string exam, string code)
        {
            // The count is scoped to one exam: if CODE "01" exists under exams A and B, a query
            // for exam A returns 1.
            String sqlText = "select count(*) from WELSAVIO_CBM_MARKING_TESTINGS where MK_EXAM=@MK_EXAM and CODE=@CODE";
            DbCommand sqlCmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(sqlCmd, "MK_EXAM", DbType.String, exam);
            Database.AddInParameter(sqlCmd, "CODE", DbType.String, code);
            Object obj = Database.ExecuteScalar(sqlCmd);
            return SQLValue.GetInt(obj);
        }

        public IDataReader ExportMKTestingRecordsByTRTestingSID(string trTestingSID)
        {
            // Unlike ExportMKTestingRecords, this keeps only the rows linked to one
            // TR_TESTING_SID; the returned open reader is again the caller's to dispose.
            DbCommand command = GetSqlStringCommand(Database, "select * from WELSAVIO_CBM_MARKING_TESTINGS where TR_TESTING_SID=@TR_TESTING_SID");
            Database.AddInParameter(command, "TR_TESTING_SID", DbType.String, trTestingSID);
            return Database.ExecuteReader(command);
        }

        public int DeleteMKTestingRecordsByTRTestingSID(string trTestingSID)
        {
            // Several testing records can share one TR_TESTING_SID, so this can remove more than
            // one row; the return value is that row count.
            DbCommand command = GetSqlStringCommand(Database, "delete from WELSAVIO_CBM_MARKING_TESTINGS where TR_TESTING_SID=@TR_TESTING_SID");
            Database.AddInParameter(command, "TR_TESTING_SID", DbType.String, trTestingSID);
            return Database.ExecuteNonQuery(command);
        }

        public int LoadMKTestingRecordCountByAll()
        {
            DbCommand command = GetSqlStringCommand(Database, "select count(*) from WELSAVIO_CBM_MARKING_TESTINGS");
            // count(*) always yields a single non-null value, so it is converted to int directly
            // instead of going through SQLValue.GetInt.
            return System.Convert.ToInt32(Database.ExecuteScalar(command));
        }

        public string LoadTRTestingSIDBySID(string mkTestingSID)
        {
            DbCommand command = GetSqlStringCommand(Database, "select TR_TESTING_SID from WELSAVIO_CBM_MARKING_TESTINGS where SID=@SID");
            Database.AddInParameter(command, "SID", DbType.String, mkTestingSID);
            // ExecuteScalar returns the first column of the first row, or null when no SID
            // matches, and that value goes straight to SQLValue.GetString.
            return SQLValue.GetString(Database.ExecuteScalar(command));
        }
    }
}

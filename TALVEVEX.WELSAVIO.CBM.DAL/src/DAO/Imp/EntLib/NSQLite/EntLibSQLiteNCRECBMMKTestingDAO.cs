/*
 * Reads and writes marking-testing rows in the SQLite table WELSAVIO_CBM_MK_TTS through the query
 * helpers of the EntLibSQLiteDAO base class. There are two kinds of method. Bulk methods import
 * rows from an IDataReader (row by row or in a batch), export the whole table as an open reader,
 * or delete every row. Single-row methods insert, delete, load by SID or by exam, and count
 * matches. Every query that takes a value binds it as a named parameter inside a callback given to
 * the base executor. Members that filter by TR testing SID, plus the total count, throw
 * NotSupportedException here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    //-------------------------------------------------------------------
    public class EntLibSQLiteNCRECBMMKTestingDAO : EntLibSQLiteDAO, INCRECBMMKTestingDAO
    {
        //-------------------------------------------------------------------
        public EntLibSQLiteNCRECBMMKTestingDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region 数据
        //-------------------------------------------------------------------
        public int ImportMKTestingRecords(IDataReader dataReader)
        {
            // The table is WELSAVIO_CBM_MK_TTS, while the column list comes from
            // TABLE_WELSAVIO_CBM_MK_TESTINGS, so the two must describe the same columns.
            const string tableName = "WELSAVIO_CBM_MK_TTS";
            return ImportRecordsForEach(dataReader, tableName, TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields());
        }
        /// <summary>
        /// Uses the base batch helper instead of the per-row one. The target table and the column
        /// list must stay in step with ImportMKTestingRecords so both import paths write the same
        /// columns.
        /// </summary>
        public int ImportMKTestingRecordsForBatch(IDataReader dataReader)
        {
            const string tableName = "WELSAVIO_CBM_MK_TTS";
            return ImportRecordsForBatchWithoutTrans(dataReader, tableName, TABLE_WELSAVIO_CBM_MK_TESTINGS.GetFields());
        }
        //-------------------------------------------------------------------
        public IDataReader ExportMKTestingRecords()
        {
            string sql;

            // The reader is returned open and is not disposed here, so the caller owns it and must
            // dispose it after reading.
            sql = "select * from WELSAVIO_CBM_MK_TTS";
            return this.ExecuteReaderBySql(sql, null);
        }
        public IDataReader ExportMKTestingRecordsByTRTestingSID(string trTestingSID)
        {
            // This implementation offers no filtering by TR testing SID, so any caller reaching it
            // through the interface gets NotSupportedException.
            throw new NotSupportedException();
        }
        //-------------------------------------------------------------------
        public int DeleteMKTestingRecords()
        {
            string sql;

            // With no WHERE clause, every marking-testing row is removed, not only those of one
            // exam or testing.
            sql = "delete from WELSAVIO_CBM_MK_TTS";
            return this.ExecuteNonQueryBySql(sql, null, null);
        }
        public int DeleteMKTestingRecordsByTRTestingSID(string trTestingSID)
        {
            throw new NotSupportedException();
        }
        //-------------------------------------------------------------------
        public int LoadMKTestingRecordCountByAll()
        {
            // Calling this throws, so no total row count can be taken from the SQLite store.
            throw new NotSupportedException();
        }
        //-------------------------------------------------------------------
        public int InsertMarkingTesting(WELSAVIO_CBM_MARKING_TESTING entity)
        {
            string sql;

            // Column names and placeholders pair up by position. A new column must be added to the
            // column list, to the values list and as a parameter below, all under the same name.
            sql = "insert into WELSAVIO_CBM_MK_TTS"
                + "(SID,MK_EXAM,NAME,CODE,TR_TESTING_SID)"
                + " values("
                + "@SID,@MK_EXAM,@NAME,@CODE,@TR_TESTING_SID"
                + ")";

            // All five values are bound as DbType.String, including the SID and TR_TESTING_SID
            // references.
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "MK_EXAM", DbType.String, entity.MK_EXAM);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "TR_TESTING_SID", DbType.String, entity.TR_TESTING_SID);
            }, null);
        }
        //-------------------------------------------------------------------
        public int DeleteMarkingTestingBySID(string markingTestingSID)
        {
            string sql;

            // Matches on SID only. No other table is touched here, so rows that refer to this SID
            // elsewhere are left as they are.
            sql = "delete from WELSAVIO_CBM_MK_TTS where SID=@SID";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, markingTestingSID);
            }, null);
        }
        //-------------------------------------------------------------------
        public WELSAVIO_CBM_MARKING_TESTING LoadMarkingTestingBySID(string markingTestingSID)
        {
            string sql;

            // The using block disposes the reader once MakeFromDataReader returns, so the entity
            // has to be built completely before leaving this block.
            sql = "select * from WELSAVIO_CBM_MK_TTS where SID=@SID";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, markingTestingSID);
            }))
            { return WELSAVIO_CBM_MARKING_TESTING.MakeFromDataReader(dataReader); }
        }
        //-------------------------------------------------------------------
        public List<WELSAVIO_CBM_MARKING_TESTING> LoadMarkingTestingsByExam(string exam)
        {
            string sql;

            // Loads every marking testing whose MK_EXAM equals the given exam and collects them
            // into a list through MakeAllFromDataReader.
            sql = "select * from WELSAVIO_CBM_MK_TTS where MK_EXAM=@MK_EXAM";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_EXAM", DbType.String, exam);
            }))
            { return WELSAVIO_CBM_MARKING_TESTING.MakeAllFromDataReader(dataReader); }
        }
        //-------------------------------------------------------------------
        public int LoadMarkingTestingCountBySID(string markingTestingSID)
        {
            string sql;

            // count(*) always returns one row, holding 0 when no SID matches, so SQLValue.GetInt
            // always gets a scalar to convert.
            sql = "select count(*) from WELSAVIO_CBM_MK_TTS where SID=@SID";
            return SQLValue.GetInt(this.ExecuteScalarBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, markingTestingSID);
            }));
        }
        public int LoadMarkingTestingCountByCode(string exam, string code)
        {
            string sql;

            // Counts only rows that match both exam and code. For example, if exam A and exam B
            // each have code 01, the call for (A, 01) returns 1 and does not count B's row.
            sql = "select count(*) from WELSAVIO_CBM_MK_TTS where MK_EXAM=@MK_EXAM and CODE=@CODE";
            return SQLValue.GetInt(this.ExecuteScalarBySql(sql, command =>
            {
                Database.AddInParameter(command, "MK_EXAM", DbType.String, exam);
                Database.AddInParameter(command, "CODE", DbType.String, code);
            }));
        }
        #endregion

        #region 特定
        //-------------------------------------------------------------------
        public string LoadTRTestingSIDBySID(string mkTestingSID)
        {
            // Calling this throws NotSupportedException, so the TR testing SID cannot be looked up
            // through this DAO.
            throw new NotSupportedException();
        }
        #endregion
    }
}

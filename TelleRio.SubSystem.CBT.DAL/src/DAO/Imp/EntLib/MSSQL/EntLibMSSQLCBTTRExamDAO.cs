/*
 * Reads and writes the CBT_TR_EXAMS table on SQL Server: bulk import, export and wipe through data
 * readers, plus single-row insert, using-state update and delete, loads and counts. Every
 * statement goes through the inherited GetSqlStringCommand and Database. Most statements bind
 * values as named parameters, while the load by a set of SIDs writes the SIDs into the SQL text.
 * Both import paths pass the table name and the field list from TABLE_CBT_TR_EXAMS.GetFields to
 * inherited helpers.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRExamDAO : EntLibMSSQLDAO, ICBTTRExamDAO, ICBTRecordImport
    {
        public EntLibMSSQLCBTTRExamDAO(string connectionString)
            :base(connectionString)
        { }

        #region import/export/delete all by datareader
        /// <summary>
        /// This and the next method hand the same table name and field list to the base class. They
        /// differ only in calling ImportRecordsForEach or ImportRecordsForBatch and return whatever
        /// count that helper gives.
        /// </summary>
        public int ImportExamRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_EXAMS", TABLE_CBT_TR_EXAMS.GetFields());
        }

        public int ImportExamRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_EXAMS", TABLE_CBT_TR_EXAMS.GetFields());
        }

        /// <summary>
        /// The reader is returned open and is not disposed here, so the caller owns it and must
        /// dispose it. Rows come oldest CREATE_TIME first.
        /// </summary>
        public System.Data.IDataReader ExportExamRecords()
        {
            string sql = "select * from CBT_TR_EXAMS order by CREATE_TIME";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            
            return Database.ExecuteReader(sqlCommand);
        }

        /// <summary>
        /// Deletes every row without a filter; the return value is the affected-row count.
        /// </summary>
        public int DeleteExamRecords()
        {
            string sql = "delete from CBT_TR_EXAMS";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            
            return Database.ExecuteNonQuery(sqlCommand);
        }
        #endregion

        #region insert
        /// <summary>
        /// CREATE_TIME comes from the server's getdate() at insert time, so the stored creation
        /// time follows the database clock, not the caller's.
        /// </summary>
        public int InsertTRExam(CBT_TR_EXAM entity)
        {
            string sql = "insert into CBT_TR_EXAMS" + 
                "(SID,CREATE_TIME,NAME,CODE,ICON_DATA_NAME,AUTHOR,USING_STATE)" +
                " values" + 
                "(@SID,getdate(),@NAME,@CODE,@ICON_DATA_NAME,@AUTHOR,@USING_STATE)";

            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "SID", DbType.String, entity.SID);
            Database.AddInParameter(sqlCommand, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(sqlCommand, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(sqlCommand, "ICON_DATA_NAME", DbType.String, entity.ICON_DATA_NAME);
            Database.AddInParameter(sqlCommand, "AUTHOR", DbType.String, entity.AUTHOR);
            Database.AddInParameter(sqlCommand, "USING_STATE", DbType.Int32, entity.USING_STATE);

            return Database.ExecuteNonQuery(sqlCommand);
        }
        #endregion

        #region update
        /// <summary>
        /// Returns the number of rows changed, which is 0 when no exam has that SID.
        /// </summary>
        public int UpdateTRExamUsingStateBySID(string examSID, int usingState)
        {
            string sql = "update CBT_TR_EXAMS" +
                         " set USING_STATE=@USING_STATE" +
                         " where SID=@SID";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "SID", DbType.String, examSID);
            Database.AddInParameter(sqlCommand, "USING_STATE", DbType.Int32, usingState);
            
            return Database.ExecuteNonQuery(sqlCommand);
        }
        #endregion

        #region delete
        public int DeleteTRExamBySID(string examSID)
        {
            string sql = "delete from CBT_TR_EXAMS where SID=@SID";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "SID", DbType.String, examSID);
            
            return Database.ExecuteNonQuery(sqlCommand);
        }
        #endregion

        #region load
        /// <summary>
        /// MakeFromDataReader builds the result from the open reader, and the reader is disposed
        /// once it returns.
        /// </summary>
        public CBT_TR_EXAM LoadTRExamBySID(string examSID)
        {
            string sql = "select * from CBT_TR_EXAMS" +
                         " where SID=@SID";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "SID", DbType.String, examSID);

            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                return CBT_TR_EXAM.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// The SIDs are inlined through SQLHelper.FormatParamsToString, so the command carries no
        /// parameters.
        /// </summary>
        public List<CBT_TR_EXAM> LoadTRExamsBySIDs(IEnumerable<string> examSIDs)
        {
            string sql = "select * from CBT_TR_EXAMS" +
                " where SID in (" + SQLHelper.FormatParamsToString(examSIDs) + ")";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                return CBT_TR_EXAM.MakeAllFromDataReader(dataReader);
            }
        }

        public List<CBT_TR_EXAM> LoadTRExamsByUsingState(int usingState)
        {
            string sql = "select * from CBT_TR_EXAMS" +
                         " where USING_STATE=@USING_STATE";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "USING_STATE", DbType.String, usingState);

            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                return CBT_TR_EXAM.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// ExecuteScalar yields null when no row matches, and SQLValue.GetInt decides what that
        /// becomes.
        /// </summary>
        public int LoadTRExamUsingStateBySID(string examSID)
        {
            string sql = "select USING_STATE from CBT_TR_EXAMS" +
                         " where SID=@SID";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "SID", DbType.String, examSID);

            object result = Database.ExecuteScalar(sqlCommand);

            return SQLValue.GetInt(result);
        }
        #endregion

        #region load count
        /// <summary>
        /// Counts rows with the given SID, so a non-zero result means the exam exists.
        /// </summary>
        public int LoadTRExamCountBySID(string examSID)
        {
            string sql = "select count(*) from CBT_TR_EXAMS" +
                         " where SID=@SID";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "SID", DbType.String, examSID);

            object result = Database.ExecuteScalar(sqlCommand);

            return SQLValue.GetInt(result);
        }

        /// <summary>
        /// A result above zero means some exam already uses the code.
        /// </summary>
        public int LoadTRExamCountByCode(string code)
        {
            string sql = "select count(*) from CBT_TR_EXAMS" +
                         " where CODE=@CODE";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand, "CODE", DbType.String, code);

            object result = Database.ExecuteScalar(sqlCommand);

            return SQLValue.GetInt(result);
        }
        #endregion
    }
}

/*
 * Reads and writes CBT_TR_EXAMS rows in an SQLite database through the inherited EntLibSQLiteDAO
 * helpers. It covers bulk import and export, inserts, USING_STATE changes, SID lookups and
 * existence counts. Each method builds an SQL string and passes it to the base Execute helpers,
 * with a delegate that binds its named parameters, or null when the statement has none. Readers
 * for one exam or a list are turned into CBT_TR_EXAM objects by the entity's MakeFromDataReader or
 * MakeAllFromDataReader inside a using block, so those readers are disposed here.
 * ExportExamRecords instead hands its open reader to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;

using TelleRio.Infrastructure.DataType;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.Exception;
using TelleRio.Support.Functions;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    #region EntLibSQLiteCBTTRExamDAO

    public class EntLibSQLiteCBTTRExamDAO : EntLibSQLiteDAO, ICBTTRExamDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRExamDAO(string connectionString)
            : base(connectionString)
        {

        }

        #region ICBTTRExamDAO 成员

        public int ImportExamRecords(IDataReader dataReader)
        {
            // Copies reader rows into CBT_TR_EXAMS using the column list from
            // TABLE_CBT_TR_EXAMS.GetFields(); the batch variant below differs only in the base
            // helper it calls.
            return ImportRecordsForEach(dataReader, "CBT_TR_EXAMS", TABLE_CBT_TR_EXAMS.GetFields());
        }

        public int ImportExamRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_EXAMS", TABLE_CBT_TR_EXAMS.GetFields());
        }

        public IDataReader ExportExamRecords()
        {
            string sql = "select * from CBT_TR_EXAMS";

            // There are no parameters, hence the null delegate; the open reader is returned and
            // the caller must dispose it.
            return ExecuteReaderBySql(sql, null);
        }

        public int DeleteExamRecords()
        {
            // With no where clause this removes every exam row and returns how many were deleted.
            string sql = "delete from CBT_TR_EXAMS";

            return ExecuteNonQueryBySql(sql, null);
        }

        public int InsertTRExam(CBT_TR_EXAM entity)
        {
            // CREATE_TIME is not taken from the entity. SQLite's datetime('now', 'localtime')
            // stamps the row at insert time with the database host's local time, stored as text.
            string sql = "insert into CBT_TR_EXAMS(SID,CREATE_TIME,NAME,CODE,ICON_DATA_NAME,AUTHOR,USING_STATE)"
                + " values(@SID,datetime('now', 'localtime'),@NAME,@CODE,@ICON_DATA_NAME,@AUTHOR,@USING_STATE)";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_SID, DbType.String, entity.SID);
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_NAME, DbType.String, entity.NAME);
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_CODE, DbType.String, entity.CODE);
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_ICON_DATA_NAME, DbType.String, entity.ICON_DATA_NAME);
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_AUTHOR, DbType.String, entity.AUTHOR);
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_USING_STATE, DbType.Int32, entity.USING_STATE);
            });
        }

        public int UpdateTRExamUsingStateBySID(string examSID, int usingState)
        {
            string sql = "update CBT_TR_EXAMS set USING_STATE=@USING_STATE where SID=@SID";

            // Returns the number of rows updated, which is 0 when no exam has that SID.
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_SID, DbType.String, examSID);
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_USING_STATE, DbType.Int32, usingState);
            });
        }

        public int DeleteTRExamBySID(string examSID)
        {
            string sql = "delete from CBT_TR_EXAMS where SID=@SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_SID, DbType.String, examSID);
            });
        }

        public CBT_TR_EXAM LoadTRExamBySID(string examSID)
        {
            string sql = "select * from CBT_TR_EXAMS where SID=@SID";

            using (IDataReader drExam = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_SID, DbType.String, examSID);
            }))
            {
                // MakeFromDataReader receives the reader before any Read call; the reader is
                // disposed when the using block ends, after the entity is built.
                return CBT_TR_EXAM.MakeFromDataReader(drExam);
            }
        }

        public List<CBT_TR_EXAM> LoadTRExamsBySIDs(IEnumerable<string> examSIDs)
        {
            // The SIDs are written into the SQL text by SQLHelper.FormatParamsToString, so no
            // parameters are bound and the delegate is null.
            string sql = "select * from CBT_TR_EXAMS where SID in (" + SQLHelper.FormatParamsToString(examSIDs) + ")";

            using (IDataReader drExams = ExecuteReaderBySql(sql, null))
            {
                return CBT_TR_EXAM.MakeAllFromDataReader(drExams);
            }
        }

        public List<CBT_TR_EXAM> LoadTRExamsByUsingState(int usingState)
        {
            string sql = "select * from CBT_TR_EXAMS where USING_STATE=@USING_STATE";

            using (IDataReader drExams = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_USING_STATE, DbType.String, usingState);
            }))
            {
                return CBT_TR_EXAM.MakeAllFromDataReader(drExams);
            }
        }

        public int LoadTRExamUsingStateBySID(string examSID)
        {
            string sql = "select USING_STATE from CBT_TR_EXAMS where SID=@SID";

            Object usingStateObj = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_SID, DbType.String, examSID);
            });

            // The scalar is the USING_STATE of the first matching row. When no exam has the SID no
            // row comes back, and the result then depends on how SQLValue.GetInt treats that.
            return SQLValue.GetInt(usingStateObj);
        }

        public int LoadTRExamCountBySID(string examSID)
        {
            // count(*) always returns one row, with 0 when the SID is absent, so this works as an
            // existence test without reading the exam.
            string sql = "select count(*) from CBT_TR_EXAMS where SID=@SID";

            Object countValue = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_SID, DbType.String, examSID);
            });

            return SQLValue.GetInt(countValue);
        }

        public int LoadTRExamCountByCode(string code)
        {
            // A nonzero result means the CODE is already present in CBT_TR_EXAMS, with one count
            // per row that has it.
            string sql = "select count(*) from CBT_TR_EXAMS where CODE=@CODE";

            Object countValue = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_EXAM.FIELD_CODE, DbType.String, code);
            });

            return SQLValue.GetInt(countValue);
        }

        #endregion
    }

    #endregion
}

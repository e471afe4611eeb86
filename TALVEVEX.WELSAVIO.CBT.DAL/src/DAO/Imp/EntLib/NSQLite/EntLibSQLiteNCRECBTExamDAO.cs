/*
 * Stores and reads exam records in the WELSAVIO_CBT_EXAMS table through the EntLibSQLiteDAO base
 * class, which supplies Database and the Execute helpers. Every method builds a parameterized SQL
 * string and passes a callback that adds the named parameters to the command. Writes return
 * whatever ExecuteNonQueryBySql returns. Reads turn the reader into WELSAVIO_CBT_EXAM objects
 * through that entity's static factory methods.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.SQLServer;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// NCRE机试考试EntLib实现类！
    /// </summary>
    public class EntLibSQLiteNCRECBTExamDAO : EntLibSQLiteDAO, INCRECBTExamDAO
    {
        /// <summary>
        /// The connection string goes unchanged to the base class, which every method here relies
        /// on.
        /// </summary>
        public EntLibSQLiteNCRECBTExamDAO(string connectionString) : base(connectionString)
        {
        }

        #region 考试

        public int InsertExam(WELSAVIO_CBT_EXAM entity)
        {
            // CREATE_TIME is filled by the getDate() call inside the SQL, not from the entity, so
            // any creation time set on the entity is ignored on insert.
            string sql = "insert into WELSAVIO_CBT_EXAMS(SID,NAME,CODE,CREATE_TIME,ICON_DATA_NAME,AUTHOR) values(@SID,@NAME,@CODE,getDate(),@ICON_DATA_NAME,@AUTHOR)";

            // The callback adds one parameter for each @ name in the SQL. The final null argument
            // is passed to the base helper as it is.
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "ICON_DATA_NAME", DbType.String, entity.ICON_DATA_NAME);
                Database.AddInParameter(command, "AUTHOR", DbType.String, entity.AUTHOR);
            }, null);
        }

        public int DeleteExamBySID(string examSID)
        {
            string sql = "delete from WELSAVIO_CBT_EXAMS where SID=@SID";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, examSID);
            }, null);
        }

        public int UpdateExamBySID(WELSAVIO_CBT_EXAM entity)
        {
            // CREATE_TIME and AUTHOR are left out of the SET list, so an update keeps their stored
            // values whatever the entity holds.
            string sql = "update WELSAVIO_CBT_EXAMS set NAME=@NAME,CODE=@CODE,ICON_DATA_NAME=@ICON_DATA_NAME where SID=@SID";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "ICON_DATA_NAME", DbType.String, entity.ICON_DATA_NAME);
            }, null);
        }

        public WELSAVIO_CBT_EXAM LoadExamBySID(string examSID)
        {
            string sql = "select * from WELSAVIO_CBT_EXAMS where SID=@SID";

            // The reader is disposed when the using block ends. Because the return sits inside the
            // block, the factory finishes reading before that happens.
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, examSID);
            }))
            {
                return WELSAVIO_CBT_EXAM.MakeFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_EXAM> LoadExamByALL()
        {
            string sql = "select * from WELSAVIO_CBT_EXAMS";

            // There is no filter and there are no parameters, so null is passed for the callback
            // and every row of the table goes into the returned list.
            using (IDataReader reader = ExecuteReaderBySql(sql, null))
            {
                return WELSAVIO_CBT_EXAM.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}

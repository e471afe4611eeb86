/*
 * Reads and writes exam rows in a SQL Server table through Enterprise Library. Each method builds
 * a text command with the inherited GetSqlStringCommand over the inherited Database, adds named
 * input parameters, then either runs ExecuteNonQuery and returns its affected-row count, or opens
 * a reader and builds the entity or list before the using block disposes it. The methods keep no
 * state of their own beyond the inherited Database, so they may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;

using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Exceptions;
using TelleRio.SubSystem.CBT.DAL.Util;

using TelleRio.SubSystem.CBT.TestingRun.Common.States;
using TelleRio.Infrastructure.DataType.Implements;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Common;
using TelleRio.SubSystem.CBT.Model.Common;

using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Data access for the WELSAVIO_CBT_EXAMS table in SQL Server; every statement binds values as
    /// parameters rather than splicing them into the SQL text.
    /// </summary>
    public class EntLibMSSQLNCRECBTExamDAO : EntLibMSSQLDAO, INCRECBTExamDAO
    {
        /// <summary>
        /// The connection string is passed unchanged to the base constructor.
        /// </summary>
        public EntLibMSSQLNCRECBTExamDAO(string connectionString)
            : base(connectionString)
        {

        }

        public int InsertExam(WELSAVIO_CBT_EXAM entity)
        {
            // CREATE_TIME is filled by SQL Server's getDate() when the statement runs, so no value
            // is bound for it; each of the other five columns needs a matching parameter below.
            string sql = "insert into WELSAVIO_CBT_EXAMS(SID,NAME,CODE,CREATE_TIME,ICON_DATA_NAME,AUTHOR) values(@SID,@NAME,@CODE,getDate(),@ICON_DATA_NAME,@AUTHOR)";

            DbCommand comd = this.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(comd, "SID", DbType.String, entity.SID);

            this.Database.AddInParameter(comd, "NAME", DbType.String, entity.NAME);
            this.Database.AddInParameter(comd, "CODE", DbType.String, entity.CODE);
            this.Database.AddInParameter(comd, "ICON_DATA_NAME", DbType.String, entity.ICON_DATA_NAME);
            this.Database.AddInParameter(comd, "AUTHOR", DbType.String, entity.AUTHOR);


            // Returns the number of rows inserted, which is 1 when the statement succeeds.
            return this.Database.ExecuteNonQuery(comd);
        }

        public int DeleteExamBySID(string examSID)
        {
            string sql = "delete from WELSAVIO_CBT_EXAMS where SID=@SID";

            DbCommand comd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(comd, "SID", DbType.String, examSID);
            // An unknown SID removes nothing and returns 0 rather than throwing.
            return this.Database.ExecuteNonQuery(comd);
        }
        public int UpdateExamBySID(WELSAVIO_CBT_EXAM entity)
        {
            // Only NAME, CODE and ICON_DATA_NAME change; AUTHOR and CREATE_TIME keep their stored
            // values, and SID serves only to find the row.
            string sql = "update WELSAVIO_CBT_EXAMS set NAME=@NAME,CODE=@CODE,ICON_DATA_NAME=@ICON_DATA_NAME where SID=@SID";

            DbCommand comd = this.GetSqlStringCommand(this.Database, sql);

            this.Database.AddInParameter(comd, "SID", DbType.String, entity.SID);

            this.Database.AddInParameter(comd, "NAME", DbType.String, entity.NAME);
            this.Database.AddInParameter(comd, "CODE", DbType.String, entity.CODE);
            this.Database.AddInParameter(comd, "ICON_DATA_NAME", DbType.String, entity.ICON_DATA_NAME);

            // Returns 0 when no row has that SID, so a caller can tell a missing exam from an
            // updated one.
            return this.Database.ExecuteNonQuery(comd);
        }
        public WELSAVIO_CBT_EXAM LoadExamBySID(string examSID)
        {
            string sql = "select * from WELSAVIO_CBT_EXAMS where SID=@SID";
            DbCommand comd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(comd, "SID", DbType.String, examSID);

            // The entity is built inside the using block, so the reader is disposed only after
            // MakeFromDataReader has read from it.
            using (IDataReader reader = this.Database.ExecuteReader(comd))
            {
                return WELSAVIO_CBT_EXAM.MakeFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_EXAM> LoadExamByALL()
        {
            // There is no where clause and no order by, so every exam row comes back in whatever
            // order the server returns.
            string sql = "select * from WELSAVIO_CBT_EXAMS";
            DbCommand comd = this.GetSqlStringCommand(this.Database, sql);

            // MakeAllFromDataReader has to finish reading all rows before the block ends and
            // disposes the reader.
            using (IDataReader reader = this.Database.ExecuteReader(comd))
            {
                return WELSAVIO_CBT_EXAM.MakeAllFromDataReader(reader);
            }
        }
    }
}

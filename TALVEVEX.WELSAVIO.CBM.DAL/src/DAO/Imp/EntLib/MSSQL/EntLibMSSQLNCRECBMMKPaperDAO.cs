/*
 * Each method builds a SQL text command with GetSqlStringCommand against the base class's
 * Database, binds every value as DbType.String with AddInParameter, and runs it through
 * ExecuteReader, ExecuteNonQuery or ExecuteScalar. The import methods pass a caller's IDataReader
 * and a fixed column layout on to routines in the base class. The export methods hand back a
 * reader that is still open, while the Load methods dispose theirs once WELSAVIO_CBM_MARKING_PAPER
 * has built entities from it. Lookups keyed on PAPER match rows in any marking batch; only
 * LoadMarkingPaperByPaper also narrows by MK_TESTING.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Reads and writes rows of WELSAVIO_CBM_MARKING_PAPERS, one row per paper that a marking batch
    /// (MK_TESTING) covers, through the Enterprise Library Database of the base class.
    /// </summary>
    public class EntLibMSSQLNCRECBMMKPaperDAO : EntLibMSSQLDAO, INCRECBMMKPaperDAO
    {
        /// <summary>
        /// Passes the connection string to the base class, which supplies the Database that every
        /// command here runs on.
        /// </summary>
        public EntLibMSSQLNCRECBMMKPaperDAO(string connectionString)
            : base(connectionString)
        {

        }

        public int ImportMKPaperRecords(IDataReader dataReader)
        {
            // Imports with the table layout from TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields(), so the
            // reader's columns must match that layout by name and type.
            return this.ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_PAPERS", TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields());
        }

        /// <summary>
        /// Writes to the same table with the same field layout as ImportMKPaperRecords, but through
        /// ImportRecordsForBatchWithoutTrans instead of ImportRecordsForEach.
        /// </summary>
        public int ImportMKPaperRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatchWithoutTrans(dataReader, "WELSAVIO_CBM_MARKING_PAPERS", TABLE_WELSAVIO_CBM_MK_PAPERS.GetFields());
        }

        public IDataReader ExportMKPaperRecords()
        {
            // The reader is returned still open, so the caller must read and dispose it; the Load
            // methods below dispose theirs themselves.
            string sqlCmd = "select * from WELSAVIO_CBM_MARKING_PAPERS";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            //执行并读取
            return this.Database.ExecuteReader(dbCommand);
        }

        public IDataReader ExportMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // Filters on PAPER alone, so rows for that paper in every marking batch are returned.
            string sqlCmd = @"select * from WELSAVIO_CBM_MARKING_PAPERS mkps where mkps.PAPER=@PAPER";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            // Enterprise Library's SQL Server database adds the @ prefix to the parameter name, so
            // "PAPER" binds to @PAPER in the text.
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, trPaperSID);
            //执行并读取
            return this.Database.ExecuteReader(dbCommand);
        }

        public int DeleteMKPaperRecords()
        {
            // No WHERE clause, so every row in the table is removed; the return value is the
            // number of rows deleted.
            string sqlCmd = "delete from WELSAVIO_CBM_MARKING_PAPERS";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // The T-SQL "delete alias from table alias" form removes the same rows as a plain
            // WHERE on PAPER, across all marking batches, and returns how many went.
            string sqlCmd = "delete mkps from WELSAVIO_CBM_MARKING_PAPERS mkps where mkps.PAPER=@PAPER";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, trPaperSID);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int LoadMKPaperRecordCountByTRPaperSID(string trTestingSID, string trPaperSID)
        {
            // count(*) always yields one row, so ExecuteScalar gets a number; for example, a paper
            // in three batches gives 3, and an unknown paper gives 0.
            string sqlCmd = "select count(*) from WELSAVIO_CBM_MARKING_PAPERS where PAPER=@PAPER";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, trPaperSID);
            return Convert.ToInt32(this.Database.ExecuteScalar(dbCommand));
        }

        public int InsertMarkingPaper(WELSAVIO_CBM_MARKING_PAPER entity)
        {
            // SID is taken from the entity as given, not generated here, so the caller must set a
            // unique value; the return is the number of rows inserted.
            string sqlCmd = @"insert into WELSAVIO_CBM_MARKING_PAPERS(SID,MK_TESTING,PAPER,PAPER_NAME,PAPER_CODE,PAPER_DATA_NAME) values(@SID,@MK_TESTING,@PAPER,@PAPER_NAME,@PAPER_CODE,@PAPER_DATA_NAME)";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommand, "MK_TESTING", DbType.String, entity.MK_TESTING);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, entity.PAPER);
            this.Database.AddInParameter(dbCommand, "PAPER_NAME", DbType.String, entity.PAPER_NAME);
            this.Database.AddInParameter(dbCommand, "PAPER_CODE", DbType.String, entity.PAPER_CODE);
            this.Database.AddInParameter(dbCommand, "PAPER_DATA_NAME", DbType.String, entity.PAPER_DATA_NAME);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int UpdateMarkingPaperBySID(WELSAVIO_CBM_MARKING_PAPER entity)
        {
            // MK_TESTING is not in the SET list, so a row stays in its marking batch; a SID that
            // matches no row gives 0.
            string sqlCmd = @"update WELSAVIO_CBM_MARKING_PAPERS set PAPER=@PAPER,PAPER_NAME=@PAPER_NAME,PAPER_CODE=@PAPER_CODE,PAPER_DATA_NAME=@PAPER_DATA_NAME where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, entity.PAPER);
            this.Database.AddInParameter(dbCommand, "PAPER_NAME", DbType.String, entity.PAPER_NAME);
            this.Database.AddInParameter(dbCommand, "PAPER_CODE", DbType.String, entity.PAPER_CODE);
            this.Database.AddInParameter(dbCommand, "PAPER_DATA_NAME", DbType.String, entity.PAPER_DATA_NAME);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingPaperBySID(string mkPaperSID)
        {
            // Returns 0 when no row has this SID.
            string sqlCmd = @"delete from WELSAVIO_CBM_MARKING_PAPERS where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, mkPaperSID);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperBySID(string markingPaperSID)
        {
            string sqlCmd = @"select * from WELSAVIO_CBM_MARKING_PAPERS where SID=@SID";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, markingPaperSID);
            // The using block disposes the reader right after MakeFromDataReader returns, so the
            // entity must be fully read inside that call.
            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader(dataReader);
            }
        }

        public WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperByPaper(string testing,string paper)
        {
            // Both MK_TESTING and PAPER must match, which picks the paper within one marking
            // batch.
            string sqlCmd = @"select * from WELSAVIO_CBM_MARKING_PAPERS where MK_TESTING=@MK_TESTING and PAPER=@PAPER";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "MK_TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, paper);
            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Returns an empty list, never null, when the marking batch has no papers, if
        /// MakeAllFromDataReader builds its list as WELSAVIO_CBM_MARKING_ITEM's does.
        /// </summary>
        public List<WELSAVIO_CBM_MARKING_PAPER> LoadMarkingPapersByTesting(string testing)
        {
            string sqlCmd = @"select * from WELSAVIO_CBM_MARKING_PAPERS where MK_TESTING=@MK_TESTING";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "MK_TESTING", DbType.String, testing);
            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_PAPER.MakeAllFromDataReader(dataReader);
            }
        }

        public WELSAVIO_CBM_MARKING_PAPER LoadFirstMKPaperByTRPaperSID(string trPaperSID)
        {
            // TOP 1 with no ORDER BY, so when several batches hold the paper, SQL Server decides
            // which row comes back.
            string sqlCmd = "select top 1 * from WELSAVIO_CBM_MARKING_PAPERS where PAPER=@PAPER";
            DbCommand dbCommand = GetSqlStringCommand(this.Database, sqlCmd);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, trPaperSID);
            //执行并读取
            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommand))
            {
                return WELSAVIO_CBM_MARKING_PAPER.MakeFromDataReader(dataReader);
            }
        }
    }
}

/*
 * Data access for the CBT_TR_CANDIDATE_PAPERS table on SQL Server, through the Enterprise Library
 * Database held by the EntLibMSSQLDAO base. The bulk methods move whole-table contents for
 * migration. Export streams all rows ordered by creation time and delete empties the table. The
 * two import methods pass a reader, with the column list from TABLE_CBT_TR_CANDIDATE_PAPERS, to
 * the base class's per-row or batch import. The other methods insert, update, delete and load
 * single records by SID or by candidate and testing. They bind values as parameters and map
 * results through CBT_TR_CANDIDATE_PAPER.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRCandidatePaperDAO : EntLibMSSQLDAO, ICBTTRCandidatePaperDAO,
        ICBTRecordImport
    {
        #region 构造

        public EntLibMSSQLCBTTRCandidatePaperDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion

        #region 数据批量导入导出

        /// <summary>
        /// 导入新数据，并返回导入记录数
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportTRCandidatePaperRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_TR_CANDIDATE_PAPERS",
                TABLE_CBT_TR_CANDIDATE_PAPERS.GetFields());
        }

        public int ImportTRCandidatePaperRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_CANDIDATE_PAPERS",
                TABLE_CBT_TR_CANDIDATE_PAPERS.GetFields());
        }

        /// <summary>
        /// 导出所有数据，用于迁移到新版本
        /// </summary>
        /// <returns></returns>
        public IDataReader ExportTRCandidatePaperRecords()
        {
            // Ordering by CREATE_TIME follows the order rows were stamped by getdate() in
            // InsertTRCandidatePaper.
            string sqlText = "select * from CBT_TR_CANDIDATE_PAPERS order by CREATE_TIME";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            // The reader is returned open and not wrapped in using, so the caller owns it and must
            // dispose it.
            return Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// 清除所有数据，用于再次导入新数据
        /// </summary>
        /// <returns></returns>
        public int DeleteTRCandidatePaperRecords()
        {
            // No where clause, so every row is removed; the return value is the number of rows
            // deleted.
            string sqlText = "delete from CBT_TR_CANDIDATE_PAPERS";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            return Database.ExecuteNonQuery(cmd);
        }


        #endregion

        #region 维护记录

        public int InsertTRCandidatePaper(CBT_TR_CANDIDATE_PAPER entity)
        {
            // CREATE_TIME is not taken from the entity but set by getdate(), the database server's
            // current time when the row is written.
            string sqlText =
                @"insert into CBT_TR_CANDIDATE_PAPERS(SID,CANDIDATE,TESTING,ASSESSMENT,PAPER,USING_STATE,CREATE_TIME) values(@SID,@CANDIDATE,@TESTING,@ASSESSMENT,@PAPER,@USING_STATE,getdate())";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd, "CANDIDATE", DbType.String, entity.CANDIDATE);
            Database.AddInParameter(cmd, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
            Database.AddInParameter(cmd, "PAPER", DbType.String, entity.PAPER);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, entity.USING_STATE);

            return Database.ExecuteNonQuery(cmd);
        }

        public int UpdateTRCandidatePaperUsingStateBySID(string candidatePaperSID, int usingState)
        {
            // Only USING_STATE changes; 0 is returned when no row has that SID, so a missing
            // record can be detected.
            string sqlText = "update CBT_TR_CANDIDATE_PAPERS set USING_STATE=@USING_STATE where SID=@SID";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, candidatePaperSID);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);
            return Database.ExecuteNonQuery(cmd);
        }

        public int DeleteTRCandidatePaperBySID(string candidatePaperSID)
        {
            // Returns 0 rather than throwing when the SID is not found.
            string sqlText = "delete from CBT_TR_CANDIDATE_PAPERS where SID=@SID";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, candidatePaperSID);
            return Database.ExecuteNonQuery(cmd);
        }

        #endregion

        #region 读取记录

        public CBT_TR_CANDIDATE_PAPER LoadTRCandidatePaperBySID(string candidatePaperSID)
        {
            string sqlText = "select * from CBT_TR_CANDIDATE_PAPERS where SID=@SID";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, candidatePaperSID);
            // The using block disposes the reader once mapping finishes; MakeFromDataReader reads
            // at most one row and returns null when none matches.
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return CBT_TR_CANDIDATE_PAPER.MakeFromDataReader(reader);
            }
        }

        public List<CBT_TR_CANDIDATE_PAPER> LoadTRCandidatePapersByCandidate(string candidate, string testing)
        {
            // Both CANDIDATE and TESTING must match; with no order by, list order is whatever the
            // server returns.
            string sqlText = "select * from CBT_TR_CANDIDATE_PAPERS where CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            DbCommand cmd = this.GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                // An empty list, not null, comes back when the candidate has no papers in that
                // testing.
                return CBT_TR_CANDIDATE_PAPER.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}

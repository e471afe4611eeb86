/*
 * Data access for the CBT_TR_CANDIDATE_ITEMS table on SQL Server, built on EntLibMSSQLDAO. Bulk
 * import reuses the base class's row-by-row and bulk-copy paths with the table's field list from
 * TABLE_CBT_TR_CANDIDATE_ITEMS. The remaining methods each run one SQL statement through a command
 * that carries the instance's timeout. Reads map rows to CBT_TR_CANDIDATE_ITEM through its
 * data-reader factory methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRCandidateItemDAO : EntLibMSSQLDAO, ICBTTRCandidateItemDAO, ICBTRecordImport
    {
        public EntLibMSSQLCBTTRCandidateItemDAO(String connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Inserts each reader row with its own INSERT and returns the total of affected rows; the
        /// reader's columns must be named like the table's fields.
        /// </summary>
        public int ImportTRCandidateItemRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_CANDIDATE_ITEMS", TABLE_CBT_TR_CANDIDATE_ITEMS.GetFields());
        }

        /// <summary>
        /// 批处理
        /// </summary>
        public int ImportTRCandidateItemRecordsForBatch(IDataReader dataReader)
        {
            // Bulk copies the reader inside a transaction; returns 1 on success, and on failure
            // rolls back everything copied.
            return ImportRecordsForBatch(dataReader, "CBT_TR_CANDIDATE_ITEMS", TABLE_CBT_TR_CANDIDATE_ITEMS.GetFields());
        }

        /// <summary>
        /// The reader is returned open, so the caller owns it and must dispose it to release the
        /// command's resources.
        /// </summary>
        public IDataReader ExportTRCandidateItemRecords()
        {
            string commandText = "select * from CBT_TR_CANDIDATE_ITEMS";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            return this.Database.ExecuteReader(cmd);
        }


        /// <summary>
        /// Removes every row in the table; the result is the number of rows deleted.
        /// </summary>
        public int DeleteTRCandidateItemRecords()
        {
            string commandText = "delete from CBT_TR_CANDIDATE_ITEMS";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            return this.Database.ExecuteNonQuery(cmd);
        }





        public int InsertTRCandidateItem(CBT_TR_CANDIDATE_ITEM entity)
        {
            string commandText = "insert into CBT_TR_CANDIDATE_ITEMS(SID,CANDIDATE_PAPER,ITEM,ITEM_SEQ,USING_STATE,MODIFY_STAMP) values(@SID,@CANDIDATE_PAPER,@ITEM,@ITEM_SEQ,@USING_STATE,@MODIFY_STAMP)";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(cmd, "CANDIDATE_PAPER", DbType.String, entity.CANDIDATE_PAPER);
            this.Database.AddInParameter(cmd, "ITEM", DbType.String, entity.ITEM);
            // ITEM_SEQ and USING_STATE are bound as Int32; the other columns, MODIFY_STAMP
            // included, are bound as strings.
            this.Database.AddInParameter(cmd, "ITEM_SEQ", DbType.Int32, entity.ITEM_SEQ);
            this.Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, entity.USING_STATE);
            this.Database.AddInParameter(cmd, "MODIFY_STAMP", DbType.String, entity.MODIFY_STAMP);
            return this.Database.ExecuteNonQuery(cmd);
        }


        /// <summary>
        /// Returns the number of updated rows, so 0 means no row has that SID.
        /// </summary>
        public int UpdateTRCandidateItemUsingStateBySID(String candidateItemSID, int usingState)
        {
            string commandText = "update CBT_TR_CANDIDATE_ITEMS set USING_STATE=@USING_STATE where SID=@SID";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, "SID", DbType.String, candidateItemSID);
            this.Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);
            return this.Database.ExecuteNonQuery(cmd);
        }


        public int DeleteTRCandidateItemBySID(String candidateItemSID)
        {
            string commandText = "delete from CBT_TR_CANDIDATE_ITEMS where SID=@SID";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, "SID", DbType.String, candidateItemSID);
            return this.Database.ExecuteNonQuery(cmd);
        }

        public CBT_TR_CANDIDATE_ITEM LoadTRCandidateItemBySID(String candidateItemSID)
        {
            string commandText = "select * from CBT_TR_CANDIDATE_ITEMS where SID=@SID";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, "SID", DbType.String, candidateItemSID);
            // The reader is disposed as soon as the entity has been mapped, so the mapping must
            // read everything it needs before returning.
            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                return CBT_TR_CANDIDATE_ITEM.MakeFromDataReader(reader);
            }
        }



        /// <summary>
        /// 根据试卷的SID(//CBT_TR_CAND.SID)查询关联的试卷题目
        /// </summary>
        public List<CBT_TR_CANDIDATE_ITEM> LoadTRCandidateItemsByCandidatePaper(String candidatePaper)
        {
            // Ordering by ITEM_SEQ makes the list follow the item sequence within the paper.
            string commandText = "select * from CBT_TR_CANDIDATE_ITEMS where CANDIDATE_PAPER=@CANDIDATE_PAPER order by ITEM_SEQ";
            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, "CANDIDATE_PAPER", DbType.String, candidatePaper);
            using (IDataReader reader = this.Database.ExecuteReader(cmd))
            {
                return CBT_TR_CANDIDATE_ITEM.MakeAllFromDataReader(reader);
            }
        }
    }
}

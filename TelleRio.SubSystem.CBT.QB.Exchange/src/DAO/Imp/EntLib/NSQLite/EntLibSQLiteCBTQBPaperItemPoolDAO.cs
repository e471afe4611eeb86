/*
 * Stores and loads paper item-pool rows in SQLite through the Enterprise Library database wrapper,
 * working on the "CBT_QB_PAPE_ITEM_POOLS" table. Import, export and delete act on a whole division
 * at once. Insert writes typed entities one command each. Load returns every pool of one paper
 * within one division. Queries bind named parameters through the inherited ExecuteReaderBySql or
 * ExecuteNonQueryBySql callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBPaperItemPoolDAO : EntLibSQLiteDAO, ICBTQBPaperItemPoolDAO
    {
        public EntLibSQLiteCBTQBPaperItemPoolDAO(string connectionString) : base(connectionString) { }

        #region ICBTQBPaperItemPoolDAO 成员

        public int ImportPaperItemPoolRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, "CBT_QB_PAPE_ITEM_POOLS", TABLE_CBT_QB_PAPER_ITEM_POOLS.GetFields());
        }

        public IDataReader ExportPaperItemPoolRecordsByDivVal(string divVal)
        {
            // Uses "=" for the division, so a null divVal gets no "is null" branch here, unlike
            // LoadPaperItemPoolsByPaperSID.
            string sql = "select * from CBT_QB_PAPE_ITEM_POOLS where DIV_VAL=@DIV_VAL";
            return this.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public int DeletePaperItemPoolRecordsByDivVal(string divVal)
        {
            string sql = "delete from CBT_QB_PAPE_ITEM_POOLS where DIV_VAL=@DIV_VAL";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            });
        }

        public int InsertPaperItemPools(IEnumerable<CBT_QB_PAPER_ITEM_POOL> entities)
        {
            // The column names and the placeholders from SQLHelper.FormatFieldsInsert list the
            // same four fields in the same order. The parameters added below reuse those names.
            string insertSql = @"insert into " + TABLE_CBT_QB_PAPER_ITEM_POOLS.TABLE_NAME + "(" + TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_SID + "," + TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_PAPER_SID
                                        + "," + TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_NAME
                                        + "," + TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_DIV_VAL
                                    + ") values(" + SQLHelper.FormatFieldsInsert(TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_SID, TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_PAPER_SID,TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_NAME,TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_DIV_VAL) + ")";

            int affectRowCount = 0;

            foreach (CBT_QB_PAPER_ITEM_POOL entity in entities)
            {
                // Each entity runs as its own command, and the counts are summed. For example, two
                // pools return 2. An empty list returns 0.
                affectRowCount += this.ExecuteNonQueryBySql(insertSql, command =>
                {
                    this.Database.AddInParameter(command, TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_SID, DbType.String, entity.SID);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_PAPER_SID, DbType.String, entity.PAPER_SID);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_NAME, DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, TABLE_CBT_QB_PAPER_ITEM_POOLS.FIELD_DIV_VAL, DbType.String, entity.DIV_VAL);
                });
            }

            return affectRowCount;
        }

        public List<CBT_QB_PAPER_ITEM_POOL> LoadPaperItemPoolsByPaperSID(string paperSID, string divVal)
        {
            string sql = "select * from CBT_QB_PAPE_ITEM_POOLS where PAPER_SID=@PAPER_SID and "
                                + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL");

            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "PAPER_SID", DbType.String, paperSID);
                if (divVal != null)
                    this.Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            }))
            {
                // The reader is disposed by the using block after MakeAllFromDataReader has built
                // the list.
                return CBT_QB_PAPER_ITEM_POOL.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}

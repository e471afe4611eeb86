/*
 * Reads and writes the CBT_QB_SUBITEMS table of a SQLite store through helpers inherited from
 * EntLibSQLiteDAO. Bulk import takes a reader and the TABLE_CBT_QB_SUBITEMS column list, export
 * and delete act on a whole DIV_VAL partition, and inserts run one statement per entity.
 * LoadSubItemsByItemSIDs groups the sub-items of several items by ITEM_SID.
 * ExportSubItemRecordsByItemSIDs hands the same item filter to a shared export helper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBSubItemDAO : EntLibSQLiteDAO, ICBTQBSubItemDAO
    {
        public EntLibSQLiteCBTQBSubItemDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int ImportSubItemRecords(System.Data.IDataReader dataReader)
        {
            // Rows are read from dataReader and written under the column list from
            // TABLE_CBT_QB_SUBITEMS, and the count comes from ImportRecordsForEach.
            return ImportRecordsForEach(dataReader, "CBT_QB_SUBITEMS", TABLE_CBT_QB_SUBITEMS.GetFields());
        }

        public System.Data.IDataReader ExportSubItemRecordsByDivVal(string divVal)
        {
            String sql = @"select * from CBT_QB_SUBITEMS where DIV_VAL=@DIV_VAL";
            // The caller receives the open reader and must dispose it.
            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            });
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="divVal">DIV_VAL</param>
        public int DeleteSubItemRecordsByDivVal(string divVal)
        {
            string sql = @"delete from CBT_QB_SUBITEMS where DIV_VAL=@DIV_VAL";
            // Deletes every row of the partition in one statement and returns the affected row
            // count.
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            }, null);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="entities">子题</param>
        public int InsertSubItems(IEnumerable<CBT_QB_SUBITEM> entities)
        {
            // The column list and parameter names here must stay in step with the names bound in
            // the callback below.
            String sql = @"insert into CBT_QB_SUBITEMS(SID,ITEM_SID,FAMILY_CODE,SEQ,BODY,PLAIN_TEXT,ITEM_VIEW_SEQ,DIV_VAL) values(@SID,@ITEM_SID,@FAMILY_CODE,@SEQ,@BODY,@PLAIN_TEXT,@ITEM_VIEW_SEQ,@DIV_VAL)";
            // Accumulates the per-statement results, so two entities that each insert one row give
            // 2, and an empty sequence gives 0.
            int count = 0;
            foreach (var entity in entities)
            {
                count += this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "ITEM_SID", System.Data.DbType.String, entity.ITEM_SID);
                    this.Database.AddInParameter(command, "FAMILY_CODE", System.Data.DbType.String, entity.FAMILY_CODE);
                    this.Database.AddInParameter(command, "SEQ", System.Data.DbType.String, entity.SEQ);
                    this.Database.AddInParameter(command, "BODY", System.Data.DbType.String, entity.BODY);
                    this.Database.AddInParameter(command, "PLAIN_TEXT", System.Data.DbType.String, entity.PLAIN_TEXT);
                    this.Database.AddInParameter(command, "ITEM_VIEW_SEQ", System.Data.DbType.Int32, entity.ITEM_VIEW_SEQ);
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, entity.DIV_VAL);
                }, null);
            }
            return count;
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="divVal">资源片段登记</param>
        public Dictionary<string, List<CBT_QB_SUBITEM>> LoadSubItemsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // Maps each ITEM_SID to its sub-items. Items with no matching rows get no key at all.
            Dictionary<string, List<CBT_QB_SUBITEM>> ret = new Dictionary<string, List<CBT_QB_SUBITEM>>();
            // Returns the empty map before building SQL when no SIDs are given. itemSIDs is
            // enumerated again by ToList.
            if (itemSIDs.Count() == 0)
            {
                return ret;
            }

            List<string> sidList = itemSIDs.ToList();
            // Builds one placeholder per SID, so two SIDs yield @ITEM_SID0,@ITEM_SID1. These are
            // matched by index when the callback binds the values.
            String sidParams = string.Join(",", sidList.Select((s, i) => "@ITEM_SID" + i).ToArray());
            // A null divVal selects the partition with IS NULL, since = never matches null.
            // Ordering by ITEM_SID and then SEQ keeps each list in SEQ order.
            String sql = "select * from CBT_QB_SUBITEMS where ITEM_SID in (" + sidParams + ") and " + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL") + " order by ITEM_SID,SEQ";
            using (IDataReader reader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                for (int i = 0; i < sidList.Count; i++)
                {
                    this.Database.AddInParameter(command, "ITEM_SID" + i, System.Data.DbType.String, sidList[i]);
                }
                // @DIV_VAL is bound only when the SQL text contains it.
                if (divVal != null)
                {
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
                }
            }))
            {
                while (reader.Read())
                {
                    var entity = CBT_QB_SUBITEM.ReadFromDataReader(reader);
                    // Creates the list the first time an item appears among the rows.
                    if (!ret.ContainsKey(entity.ITEM_SID))
                    {
                        ret.Add(entity.ITEM_SID, new List<CBT_QB_SUBITEM>());
                    }
                    ret[entity.ITEM_SID].Add(entity);
                }
                return ret;
            }
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportSubItemRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // Sub-items carry ITEM_SID directly, so the filter template is a plain IN list with a
            // {0} slot. The division filter is left to the shared helper's divVal argument.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_SUBITEMS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }
    }
}

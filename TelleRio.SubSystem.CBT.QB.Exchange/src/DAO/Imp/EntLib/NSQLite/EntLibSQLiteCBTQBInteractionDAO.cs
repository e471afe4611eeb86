/*
 * Reads and writes the CBT_QB_INTERACTIONS table of a SQLite store through helpers inherited from
 * EntLibSQLiteDAO. Rows can be bulk-imported from a reader, exported or deleted by DIV_VAL
 * partition, inserted one statement per entity, or loaded for a set of items. Interaction rows
 * have no item column read here, so the item-based load and export reach them through
 * CBT_QB_SUBITEMS via SUBITEM_SID. Each method builds its SQL text and then binds parameters in a
 * callback that receives the command.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTQBInteractionDAO : EntLibSQLiteDAO, ICBTQBInteractionDAO
    {
        public EntLibSQLiteCBTQBInteractionDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int ImportInteractionRecords(System.Data.IDataReader dataReader)
        {
            // The column list comes from TABLE_CBT_QB_INTERACTIONS, and the count returned is
            // whatever ImportRecordsForEach reports.
            return ImportRecordsForEach(dataReader, "CBT_QB_INTERACTIONS", TABLE_CBT_QB_INTERACTIONS.GetFields());
        }

        /// <summary>
        /// The open reader is handed to the caller, who must dispose it, because nothing here
        /// closes it.
        /// </summary>
        public System.Data.IDataReader ExportInteractionRecordsByDivVal(string divVal)
        {
            String sql = @"select * from CBT_QB_INTERACTIONS where DIV_VAL=@DIV_VAL";
            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            });
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="divVal">DIV_VAL</param>
        public int DeleteInteractionRecordsByDivVal(string divVal)
        {
            string sql = @"delete from CBT_QB_INTERACTIONS where DIV_VAL=@DIV_VAL";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
            }, null);
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="entities">交互</param>
        public int InsertInteractions(IEnumerable<CBT_QB_INTERACTION> entities)
        {
            String sql = @"insert into CBT_QB_INTERACTIONS(SID,SEQ,SUBITEM_SID,DIV_VAL) values(@SID,@SEQ,@SUBITEM_SID,@DIV_VAL)";
            // Sums the per-statement results, so three entities that each add one row return 3,
            // and an empty sequence returns 0 with no statement run.
            int count = 0;
            foreach (var entity in entities)
            {
                // Each entity gets its own command, and the callback captures that entity's
                // values.
                count += this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "SEQ", System.Data.DbType.Int32, entity.SEQ);
                    this.Database.AddInParameter(command, "SUBITEM_SID", System.Data.DbType.String, entity.SUBITEM_SID);
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, entity.DIV_VAL);
                }, null);
            }
            return count;
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="divVal">资源片段登记</param>
        /// <returns>itemSID, subItemSID, interactions</returns>
        public Dictionary<string, Dictionary<string, List<CBT_QB_INTERACTION>>> LoadInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // The result is keyed by item SID, then by sub-item SID, with the interactions of that
            // sub-item as the value.
            var itemInteractions = new Dictionary<string, Dictionary<string, List<CBT_QB_INTERACTION>>>();
            // The empty map is returned before any SQL is built. Count() and ToList() each
            // enumerate itemSIDs, so a lazy sequence runs twice.
            if (itemSIDs.Count() == 0)
            {
                return itemInteractions;
            }

            List<string> sidList = itemSIDs.ToList();
            // Builds one numbered placeholder per SID, so three SIDs give
            // @ITEM_SID0,@ITEM_SID1,@ITEM_SID2. The binding loop uses the same indices, so the two
            // must stay in step.
            String sidParams = string.Join(",", sidList.Select((s, i) => "@ITEM_SID" + i).ToArray());
            // Joins each interaction to its sub-item to get ITEM_SID. Both rows must share the
            // same DIV_VAL, compared with "is" so that two nulls match and the null partition's
            // interactions are returned too. Results are ordered by item, then sub-item, then SEQ.
            String sql = @"select si.ITEM_SID,itr.* from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr where si.SID=itr.SUBITEM_SID and si.DIV_VAL is itr.DIV_VAL and si.ITEM_SID in (" + sidParams + ") and si." + (divVal == null ? "DIV_VAL is null" : "DIV_VAL=@DIV_VAL") + " order by si.ITEM_SID,itr.SUBITEM_SID,itr.SEQ";
            using (IDataReader reader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                for (int i = 0; i < sidList.Count; i++)
                {
                    this.Database.AddInParameter(command, "ITEM_SID" + i, System.Data.DbType.String, sidList[i]);
                }
                // A null divVal puts DIV_VAL is null into the SQL and binds no @DIV_VAL, because =
                // never matches null in SQL.
                if (divVal != null)
                {
                    this.Database.AddInParameter(command, "DIV_VAL", System.Data.DbType.String, divVal);
                }
            }))
            {
                // Rows arrive sorted by item, sub-item and SEQ, so each list fills in SEQ order.
                // The inner map and the list are created the first time a key is seen.
                while (reader.Read())
                {
                    // ITEM_SID comes from the joined sub-item column, and ReadFromDataReader maps
                    // the interaction's own columns from the same row.
                    var item_sid = SQLValue.GetString(reader["ITEM_SID"]);
                    var entity = CBT_QB_INTERACTION.ReadFromDataReader(reader);
                    if (!itemInteractions.ContainsKey(item_sid))
                    {
                        itemInteractions.Add(item_sid, new Dictionary<string, List<CBT_QB_INTERACTION>>());
                    }
                    if (!itemInteractions[item_sid].ContainsKey(entity.SUBITEM_SID))
                    {
                        itemInteractions[item_sid].Add(entity.SUBITEM_SID, new List<CBT_QB_INTERACTION>());
                    }
                    itemInteractions[item_sid][entity.SUBITEM_SID].Add(entity);
                }
                return itemInteractions;
            }
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportInteractionRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // The filter template has a {0} slot inside the ITEM_SID in (...) list and a @DIV_VAL
            // placeholder inside the subquery. It picks the interactions whose SUBITEM_SID belongs
            // to a sub-item of the given items in that division.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_INTERACTIONS", "SUBITEM_SID in (select SID from CBT_QB_SUBITEMS where ITEM_SID in ({0}) and DIV_VAL=@DIV_VAL)", divVal, itemSIDs);
        }
    }
}

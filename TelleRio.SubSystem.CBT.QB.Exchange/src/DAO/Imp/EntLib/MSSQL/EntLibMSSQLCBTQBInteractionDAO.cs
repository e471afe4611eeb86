/*
 * Stores and reads CBT_QB_INTERACTIONS rows on SQL Server through the inherited Enterprise Library
 * Database. These rows carry SUBITEM_SID and SEQ but no item SID. Because of that, the item-based
 * export and load reach items by way of CBT_QB_SUBITEMS, the export through a subquery and the
 * load through a join. The load collects rows into lists per sub-item instead of dictionaries
 * keyed by SID. Each method creates its own command, so the methods need no call order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLibMSSQL实现的针对CBT_QB_INTERACTIONS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBInteractionDAO : EntLibMSSQLDAO, ICBTQBInteractionDAO
    {
        /// <summary>
        /// Used by the division-wide statements and the insert; the item-SID export and the load
        /// write the table name into their own SQL.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_INTERACTIONS";

        public EntLibMSSQLCBTQBInteractionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBInteractionDAO成员

        public int ImportInteractionRecords(IDataReader dataReader)
        {
            // Import columns come from TABLE_CBT_QB_INTERACTIONS.GetFields(), apart from the
            // insert column list, so a new column must be added in both places.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_INTERACTIONS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportInteractionRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // The subquery picks the sub-items of the given items within the requested division,
            // and the outer condition keeps interactions on those sub-items; {0} is where the
            // helper places the item SID list. Example: item I1 with sub-items S1 and S2 yields
            // only the interactions of S1 and S2, and only when those sub-items carry the
            // requested DIV_VAL.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_INTERACTIONS", "SUBITEM_SID in (select SID from CBT_QB_SUBITEMS where ITEM_SID in ({0}) and DIV_VAL=@DIV_VAL)", divVal, itemSIDs);
        }

        public int DeleteInteractionRecordsByDivVal(string divVal)
        {
            // Removes every row of the division in one statement and returns how many were
            // removed; a null divVal matches none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertInteractions(IEnumerable<CBT_QB_INTERACTION> entities)
        {
            // Built once per call, and each entity gets a new command. An exception from one
            // insert stops the loop, so no count is returned.
            string sql = "insert into " + TABLE_NAME + "(SID,SEQ,SUBITEM_SID,DIV_VAL) values(@SID,@SEQ,@SUBITEM_SID,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_INTERACTION entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "SEQ", DbType.Int32, entity.SEQ);
                Database.AddInParameter(command, "SUBITEM_SID", DbType.String, entity.SUBITEM_SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Keyed by item SID, then sub-item SID; rows come in item, sub-item and SEQ order.
        /// </summary>
        public Dictionary<string, Dictionary<string, List<CBT_QB_INTERACTION>>> LoadInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // The join adds si.ITEM_SID, which interaction rows lack, so the result can be keyed
            // by item. The SameDivVal condition is applied across the si. and itr. aliases. The
            // accumulator (list, e) => list.Add(e) appends rows in arrival order. Example:
            // sub-item S1 with interactions of SEQ 1 and 2 gives a two-element list in that order.
            return EntLibCBTQBSQL.LoadByItemSIDs<CBT_QB_INTERACTION, List<CBT_QB_INTERACTION>>(Database, sql => GetSqlStringCommand(Database, sql), "select si.ITEM_SID,itr.* from CBT_QB_SUBITEMS si,CBT_QB_INTERACTIONS itr where si.SID=itr.SUBITEM_SID and " + EntLibCBTQBSQL.SameDivVal("si.", "itr."),
                itemSIDs, divVal, CBT_QB_INTERACTION.ReadFromDataReader, (list, e) => list.Add(e));
        }

        #endregion
    }
}

/*
 * Reads and writes the question-bank text-entry interaction table on SQL Server through the
 * Enterprise Library Database object inherited from the base DAO. Export and delete select rows by
 * DIV_VAL with one parameterised command. Insert runs one command per entity and adds up the
 * affected-row counts. LoadTextEntryInteractionsByItemSIDs joins subitems, interactions and
 * text-entry rows and returns them grouped by item and subitem. Import is left to the base helper
 * with the table's field list, and exporting by item SIDs throws NotSupportedException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 素材库TextEntry的EnterpriseLibrary,MSSQL的实现
    /// </summary>
    public class EntLibMSSQLCBTQBTextEntryInteractionDAO
        : EntLibMSSQLDAO
        , ICBTQBTextEntryInteractionDAO
    {
        public EntLibMSSQLCBTQBTextEntryInteractionDAO(string connectionString)
            : base(connectionString)
        { }

        #region ICBTQBTextEntryInteractionDAO Members

        public int ImportTextEntryInteractionRecords(System.Data.IDataReader dataReader)
        {
            return this.ImportRecordsForEach(
                dataReader, EntityCBTQBTextEntryInteractions.NAME,
                TABLE_CBT_QB_TEXTENTRY_INTERACTIONS.GetFields());
        }

        public System.Data.IDataReader ExportTextEntryInteractionRecordsByDivVal(string divVal)
        {
            // Only DIV_VAL is bound as a parameter; unlike LoadTextEntryInteractionsByItemSIDs
            // there is no "is null" branch, so a null divVal goes through the same "=@"
            // comparison.
            string sql = "select * from " + EntityCBTQBTextEntryInteractions.NAME
                + " where " + EntityCBTQBTextEntryInteractions.DIV_VAL + "=@" + EntityCBTQBTextEntryInteractions.DIV_VAL;
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand,
                EntityCBTQBTextEntryInteractions.DIV_VAL, DbType.String, divVal);
            // The reader is returned open; the caller owns it and must dispose it.
            return Database.ExecuteReader(sqlCommand);
        }

        public IDataReader ExportTextEntryInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            throw new NotSupportedException();
        }

        public int DeleteTextEntryInteractionRecordsByDivVal(string divVal)
        {
            string sql = "delete from " + EntityCBTQBTextEntryInteractions.NAME
                + " where " + EntityCBTQBTextEntryInteractions.DIV_VAL + "=@" + EntityCBTQBTextEntryInteractions.DIV_VAL;
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(sqlCommand,
                EntityCBTQBTextEntryInteractions.DIV_VAL, DbType.String, divVal);
            // Returns the number of rows deleted, 0 when no row has that DIV_VAL.
            return Database.ExecuteNonQuery(sqlCommand);
        }

        public int InsertTextEntryInteractions(IEnumerable<CBT_QB_TEXTENTRY_INTERACTION> entities)
        {
            // The statement text is built once, and each column name doubles as its parameter
            // name, so the AddInParameter names below must stay in step with this list.
            string sql = "insert into " + EntityCBTQBTextEntryInteractions.NAME
                + "(" + EntityCBTQBTextEntryInteractions.SID + "," + EntityCBTQBTextEntryInteractions.EXPECTED_LENGTH
                + "," + EntityCBTQBTextEntryInteractions.EDIT_MASK + "," + EntityCBTQBTextEntryInteractions.EXPECTED_ROWS
                + "," + EntityCBTQBTextEntryInteractions.EXPECTED_COLS + "," + EntityCBTQBTextEntryInteractions.IS_MULTI_ROW
                + "," + EntityCBTQBTextEntryInteractions.ENTRY_TYPE
                + "," + EntityCBTQBTextEntryInteractions.DIV_VAL + ") "
                + "values(@" + EntityCBTQBTextEntryInteractions.SID + ",@" + EntityCBTQBTextEntryInteractions.EXPECTED_LENGTH
                + ",@" + EntityCBTQBTextEntryInteractions.EDIT_MASK + ",@" + EntityCBTQBTextEntryInteractions.EXPECTED_ROWS
                + ",@" + EntityCBTQBTextEntryInteractions.EXPECTED_COLS + ",@" + EntityCBTQBTextEntryInteractions.IS_MULTI_ROW
                + ",@" + EntityCBTQBTextEntryInteractions.ENTRY_TYPE
                + ",@" + EntityCBTQBTextEntryInteractions.DIV_VAL + ")";
            int count = 0;
            // A new command is made for each entity because each carries its own parameter values,
            // so n entities mean n separate executions.
            foreach (CBT_QB_TEXTENTRY_INTERACTION entity in entities)
            {
                DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.SID, DbType.String, entity.SID);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.EXPECTED_LENGTH, DbType.Int32, entity.EXPECTED_LENGTH);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.EDIT_MASK, DbType.String, entity.EDIT_MASK);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.EXPECTED_ROWS, DbType.Int32, entity.EXPECTED_ROWS);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.EXPECTED_COLS, DbType.Int32, entity.EXPECTED_COLS);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.IS_MULTI_ROW, DbType.Boolean, entity.IS_MULTI_ROW);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.ENTRY_TYPE, DbType.Int32, entity.ENTRY_TYPE);
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBTextEntryInteractions.DIV_VAL, DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(sqlCommand);
            }
            // This is the sum of the ExecuteNonQuery results, so three entities that each insert
            // one row give 3; an empty sequence returns 0 without touching the database.
            return count;
        }

        /// <summary>
        /// Returns text-entry interactions nested by item SID, then subitem SID, then interaction
        /// SID, for the items in itemSIDs whose subitem rows carry the given divVal.
        /// </summary>
        public Dictionary<string /*itemSID*/, Dictionary<string /*subItemSID*/, Dictionary<string /*SID*/, CBT_QB_TEXTENTRY_INTERACTION>>> LoadTextEntryInteractionsByItemSIDs(
            IEnumerable<string> itemSIDs, string divVal)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_TEXTENTRY_INTERACTION>>> entities
                = new Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_TEXTENTRY_INTERACTION>>>();
            // With no item SIDs the query would end in an empty "in ()" list, so an empty
            // dictionary is returned before any SQL is built.
            if (itemSIDs.Count() == 0)
            {
                return entities;
            }
            List<string> itemSIDList = itemSIDs.ToList();
            StringBuilder itemSIDParams = new StringBuilder();
            // Builds one placeholder per SID from the ITEM_SID constant plus the index, for
            // example @ITEM_SID0,@ITEM_SID1,@ITEM_SID2 for three SIDs, with a comma only before
            // the second and later entries.
            for (int i = 0; i < itemSIDList.Count; i++)
            {
                if (i > 0)
                {
                    itemSIDParams.Append(",");
                }
                itemSIDParams.Append("@" + EntityCBTQBSubitems.ITEM_SID + i);
            }
            // Joins subitem to interaction on subitem SID, and interaction to text-entry row on
            // interaction SID, and requires DIV_VAL to agree across all three tables. Ordering by
            // item, subitem and SEQ makes the rows of one subitem arrive together in sequence
            // order.
            string sql = "select si." + EntityCBTQBSubitems.ITEM_SID
                + ",itr." + EntityCBTQBInteractions.SUBITEM_SID
                + ",itr." + EntityCBTQBInteractions.SEQ
                + ",itr_cho.*"
                + " from " + EntityCBTQBSubitems.NAME + " si"
                + "," + EntityCBTQBInteractions.NAME + " itr"
                + "," + EntityCBTQBTextEntryInteractions.NAME + " itr_cho"

                + " where si." + EntityCBTQBSubitems.SID + "=itr." + EntityCBTQBInteractions.SUBITEM_SID
                + " and itr." + EntityCBTQBInteractions.SID + "=itr_cho." + EntityCBTQBInteractions.SID
                + " and si." + EntityCBTQBSubitems.DIV_VAL + "=itr." + EntityCBTQBInteractions.DIV_VAL
                + " and itr." + EntityCBTQBInteractions.DIV_VAL + "=itr_cho." + EntityCBTQBTextEntryInteractions.DIV_VAL

                + " and si." + EntityCBTQBSubitems.ITEM_SID + " in (" + itemSIDParams.ToString() + ")"
                + " and si." + EntityCBTQBSubitems.DIV_VAL
                + (divVal == null ? " is null" : "=@" + EntityCBTQBSubitems.DIV_VAL)
                + " order by si." + EntityCBTQBSubitems.ITEM_SID
                + ",itr." + EntityCBTQBInteractions.SUBITEM_SID
                + ",itr." + EntityCBTQBInteractions.SEQ;
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);
            // Parameter names repeat the ITEM_SID-plus-index scheme of the placeholder loop,
            // binding itemSIDList[i] to placeholder i.
            for (int i = 0; i < itemSIDList.Count; i++)
            {
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBSubitems.ITEM_SID + i, DbType.String, itemSIDList[i]);
            }
            // The parameter is added only when the SQL above used "=@" rather than "is null"; both
            // places test divVal for null and must stay identical.
            if (divVal != null)
            {
                Database.AddInParameter(sqlCommand,
                    EntityCBTQBSubitems.DIV_VAL, DbType.String, divVal);
            }
            // The using block disposes the reader once the dictionary is filled, so unlike the
            // export method nothing stays open for the caller.
            using (IDataReader dataReader = Database.ExecuteReader(sqlCommand))
            {
                while (dataReader.Read())
                {
                    string itemSID = SQLValue.GetString(dataReader[EntityCBTQBSubitems.ITEM_SID]);
                    string subItemSID = SQLValue.GetString(dataReader[EntityCBTQBInteractions.SUBITEM_SID]);
                    CBT_QB_TEXTENTRY_INTERACTION entity
                        = CBT_QB_TEXTENTRY_INTERACTION.ReadFromDataReader(dataReader);
                    // The outer and middle dictionaries are created the first time an item or
                    // subitem SID is seen.
                    if (!entities.ContainsKey(itemSID))
                    {
                        entities.Add(itemSID, new Dictionary<string, Dictionary<string, CBT_QB_TEXTENTRY_INTERACTION>>());
                    }
                    if (!entities[itemSID].ContainsKey(subItemSID))
                    {
                        entities[itemSID].Add(subItemSID, new Dictionary<string, CBT_QB_TEXTENTRY_INTERACTION>());
                    }
                    // Dictionary.Add throws ArgumentException if the same interaction SID turns up
                    // twice under one subitem.
                    entities[itemSID][subItemSID].Add(entity.SID, entity);
                }

                return entities;
            }
        }

        #endregion
    }
}

/*
 * Reads and writes text-entry interaction rows of one SQLite package, scoped by division value
 * (DIV_VAL). Import copies a caller's reader through the base ImportRecordsForEach with the
 * table's field list. Exports return open readers filtered by division or by items, delete clears
 * a division, and insert writes one parameterised command per entity. The item-based export and
 * load go through EntLibCBTQBSQL, which is given a lambda so its commands are created by this
 * DAO's GetSqlStringCommand and Database.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于EntLibSQLite实现的针对CBT_QB_TXET_ITRCS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBTextEntryInteractionDAO : EntLibSQLiteDAO, ICBTQBTextEntryInteractionDAO
    {
        /// <summary>
        /// Used by import, export, delete, insert and load. The by-items export passes the same
        /// name as a literal, so a rename must change both.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_TXET_ITRCS";

        public EntLibSQLiteCBTQBTextEntryInteractionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBTextEntryInteractionDAO成员

        public int ImportTextEntryInteractionRecords(IDataReader dataReader)
        {
            // The reader is handed on and not disposed here; the count returned is whatever
            // ImportRecordsForEach reports.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_TEXTENTRY_INTERACTIONS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportTextEntryInteractionRecordsByDivVal(string divVal)
        {
            // divVal is a bound parameter, matched as literal text.
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportTextEntryInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // The helper receives the table name, the INTERACTIONS_OF_ITEMS value, the division
            // and the item SIDs unchanged; the lambda makes it build its commands through this
            // DAO.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_TXET_ITRCS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }

        public int DeleteTextEntryInteractionRecordsByDivVal(string divVal)
        {
            // Returns the number of rows deleted, which is 0 if this table has no rows for the
            // division.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertTextEntryInteractions(IEnumerable<CBT_QB_TEXTENTRY_INTERACTION> entities)
        {
            // Built once and reused; its eight columns must line up with the eight parameters
            // bound in the loop.
            string sql = "insert into " + TABLE_NAME + "(SID,EXPECTED_LENGTH,EDIT_MASK,EXPECTED_ROWS,EXPECTED_COLS,IS_MULTI_ROW,ENTRY_TYPE,DIV_VAL) values(@SID,@EXPECTED_LENGTH,@EDIT_MASK,@EXPECTED_ROWS,@EXPECTED_COLS,@IS_MULTI_ROW,@ENTRY_TYPE,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_TEXTENTRY_INTERACTION entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "EXPECTED_LENGTH", DbType.Int32, entity.EXPECTED_LENGTH);
                Database.AddInParameter(command, "EDIT_MASK", DbType.String, entity.EDIT_MASK);
                Database.AddInParameter(command, "EXPECTED_ROWS", DbType.Int32, entity.EXPECTED_ROWS);
                Database.AddInParameter(command, "EXPECTED_COLS", DbType.Int32, entity.EXPECTED_COLS);
                // IS_MULTI_ROW is bound as Boolean, while the length, row and column sizes and
                // ENTRY_TYPE go in as Int32.
                Database.AddInParameter(command, "IS_MULTI_ROW", DbType.Boolean, entity.IS_MULTI_ROW);
                Database.AddInParameter(command, "ENTRY_TYPE", DbType.Int32, entity.ENTRY_TYPE);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // Each insert normally reports 1, so five entities give 5. An exception stops the
                // loop with the earlier rows already inserted.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Keyed by item SID, then sub-item SID; rows come in item, sub-item and SEQ order.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_TEXTENTRY_INTERACTION>>> LoadTextEntryInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // ReadFromDataReader maps each row, and e => e.SID gives the key taken from each
            // entity; the nesting itself is built inside LoadByItemSIDs.
            return EntLibCBTQBSQL.LoadByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), TABLE_NAME, itemSIDs, divVal, CBT_QB_TEXTENTRY_INTERACTION.ReadFromDataReader, e => e.SID);
        }

        #endregion
    }
}

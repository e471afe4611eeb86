/*
 * Reads and writes the choice-interaction rows of one SQLite package file, partitioned by the
 * DIV_VAL column. Bulk import goes through the base class's ImportRecordsForEach with the table's
 * field list. Exports return open readers filtered by division or by items, delete clears one
 * division, and inserts run one parameterised command per entity. The item-based export and load
 * hand the query building to EntLibCBTQBSQL, passing a lambda so the helper creates commands
 * through this DAO's own GetSqlStringCommand and Database. Every member works from the connection
 * string given to the constructor.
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
    /// 基于EntLibSQLite实现的针对CBT_QB_CHOC_ITRCS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBChoiceInteractionDAO : EntLibSQLiteDAO, ICBTQBChoiceInteractionDAO
    {
        /// <summary>
        /// Used by the import, export-by-division, delete, insert and load members.
        /// ExportChoiceInteractionRecordsByItemSIDs passes the same name as a literal, so renaming
        /// the table means changing both.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_CHOC_ITRCS";

        public EntLibSQLiteCBTQBChoiceInteractionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBChoiceInteractionDAO成员

        public int ImportChoiceInteractionRecords(IDataReader dataReader)
        {
            // The reader is passed on as received and is not disposed here. The column list comes
            // from TABLE_CBT_QB_CHOICE_INTERACTIONS.GetFields(), and the count returned is
            // whatever ImportRecordsForEach reports.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_CHOICE_INTERACTIONS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportChoiceInteractionRecordsByDivVal(string divVal)
        {
            // DIV_VAL is bound as a parameter rather than spliced into the SQL, so divVal is
            // compared as literal text.
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportChoiceInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // The table name, the INTERACTIONS_OF_ITEMS value, the division and the item SIDs go
            // to the shared helper unchanged; the lambda makes it build its commands through this
            // DAO.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_CHOC_ITRCS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }

        public int DeleteChoiceInteractionRecordsByDivVal(string divVal)
        {
            // Returns the number of rows removed, which is 0 when the division has no rows in this
            // table.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertChoiceInteractions(IEnumerable<CBT_QB_CHOICE_INTERACTION> entities)
        {
            // The SQL text is built once and reused for every entity; its column list and the
            // parameters added below must name the same eight columns.
            string sql = "insert into " + TABLE_NAME + "(SID,MAX_CHOICES,PROMPT,BODY,COLUMN_COUNT,ALLOW_RANDOM_SORT,CHOICE_LAYOUT_DIRECTION,DIV_VAL) values(@SID,@MAX_CHOICES,@PROMPT,@BODY,@COLUMN_COUNT,@ALLOW_RANDOM_SORT,@CHOICE_LAYOUT_DIRECTION,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_CHOICE_INTERACTION entity in entities)
            {
                // A fresh command is made for each entity, so no parameters carry over from the
                // previous row.
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "MAX_CHOICES", DbType.Int32, entity.MAX_CHOICES);
                Database.AddInParameter(command, "PROMPT", DbType.String, entity.PROMPT);
                Database.AddInParameter(command, "BODY", DbType.String, entity.BODY);
                Database.AddInParameter(command, "COLUMN_COUNT", DbType.Int32, entity.COLUMN_COUNT);
                Database.AddInParameter(command, "ALLOW_RANDOM_SORT", DbType.Boolean, entity.ALLOW_RANDOM_SORT);
                Database.AddInParameter(command, "CHOICE_LAYOUT_DIRECTION", DbType.Int32, entity.CHOICE_LAYOUT_DIRECTION);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // Each insert normally reports 1, so three entities give 3. If one throws, the
                // rows already inserted are not undone by this method and the count is lost.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Keyed by item SID, then sub-item SID; rows come in item, sub-item and SEQ order.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_CHOICE_INTERACTION>>> LoadChoiceInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // ReadFromDataReader turns each row into an entity, and e => e.SID gives the key taken
            // from each entity; the nesting itself is built inside LoadByItemSIDs.
            return EntLibCBTQBSQL.LoadByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), TABLE_NAME, itemSIDs, divVal, CBT_QB_CHOICE_INTERACTION.ReadFromDataReader, e => e.SID);
        }

        #endregion
    }
}

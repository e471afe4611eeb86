/*
 * Stores and reads CBT_QB_GAPMATCH_INTERACTIONS rows on SQL Server through the inherited
 * Enterprise Library Database. Export, delete and import work on whole divisions or readers.
 * Export and load by item SIDs are delegated to EntLibCBTQBSQL, which receives a lambda that makes
 * commands through this DAO's GetSqlStringCommand. Each method uses its own command, so the
 * methods can run in any order.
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
    /// 基于EntLibMSSQL实现的针对CBT_QB_GAPMATCH_INTERACTIONS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBGapMatchInteractionDAO : EntLibMSSQLDAO, ICBTQBGapMatchInteractionDAO
    {
        /// <summary>
        /// Used by every statement here except the item-SID export, which passes the name as a
        /// literal.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_GAPMATCH_INTERACTIONS";

        public EntLibMSSQLCBTQBGapMatchInteractionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBGapMatchInteractionDAO成员

        public int ImportGapMatchInteractionRecords(IDataReader dataReader)
        {
            // Import columns come from TABLE_CBT_QB_GAPMATCH_INTERACTIONS.GetFields(), which is
            // separate from the list in InsertGapMatchInteractions, so both need updating when
            // columns change.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_GAPMATCH_INTERACTIONS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportGapMatchInteractionRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportGapMatchInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // Shares the INTERACTIONS_OF_ITEMS filter with the choice and file-operation DAOs;
            // only the table name differs.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_GAPMATCH_INTERACTIONS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }

        public int DeleteGapMatchInteractionRecordsByDivVal(string divVal)
        {
            // Clears the division in one statement and returns the number of rows removed; a null
            // divVal removes nothing.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertGapMatchInteractions(IEnumerable<CBT_QB_GAPMATCH_INTERACTION> entities)
        {
            // The statement is built once, and each entity gets its own command. An exception from
            // one insert halts the loop, so later entities stay unwritten and no count is
            // returned.
            string sql = "insert into " + TABLE_NAME + "(SID,PROMPT,BLOCK_QUOTE,GAP_TEXT_XML,DIV_VAL) values(@SID,@PROMPT,@BLOCK_QUOTE,@GAP_TEXT_XML,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_GAPMATCH_INTERACTION entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "PROMPT", DbType.String, entity.PROMPT);
                Database.AddInParameter(command, "BLOCK_QUOTE", DbType.String, entity.BLOCK_QUOTE);
                // GAP_TEXT_XML is bound as a plain DbType.String, like PROMPT and BLOCK_QUOTE.
                Database.AddInParameter(command, "GAP_TEXT_XML", DbType.String, entity.GAP_TEXT_XML);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Keyed by item SID, then sub-item SID; rows come in item, sub-item and SEQ order.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_GAPMATCH_INTERACTION>>> LoadGapMatchInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // The innermost dictionary is keyed by each gap-match row's SID via the e => e.SID
            // selector.
            return EntLibCBTQBSQL.LoadByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), TABLE_NAME, itemSIDs, divVal, CBT_QB_GAPMATCH_INTERACTION.ReadFromDataReader, e => e.SID);
        }

        #endregion
    }
}

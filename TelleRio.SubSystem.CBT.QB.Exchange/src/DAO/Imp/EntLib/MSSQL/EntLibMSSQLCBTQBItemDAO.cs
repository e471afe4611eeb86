/*
 * Stores and reads CBT_QB_ITEMS rows on SQL Server through the Enterprise Library Database
 * inherited from EntLibMSSQLDAO. Export, delete and import handle whole divisions or readers.
 * Item-SID export goes through the shared EntLibCBTQBSQL helper. The two load methods build an
 * "in" list from a materialized SID list plus a divVal condition, and they skip the query entirely
 * when that list is empty. One load returns full entities, and the other returns the distinct
 * attribute set SIDs those items point to. Every method creates its own command and shares only
 * Database.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLibMSSQL实现的针对CBT_QB_ITEMS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBItemDAO : EntLibMSSQLDAO, ICBTQBItemDAO
    {
        /// <summary>
        /// Used in the division-wide statements and the insert; the item-SID queries spell the name
        /// out themselves.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_ITEMS";

        public EntLibMSSQLCBTQBItemDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBItemDAO成员

        public int ImportItemRecords(IDataReader dataReader)
        {
            // Import columns come from TABLE_CBT_QB_ITEMS.GetFields(), which is kept apart from
            // the insert column list below, so a schema change has to touch both.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ITEMS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportItemRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportItemRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // Unlike the interaction DAOs, items are chosen by their own SID, "SID in ({0})", with
            // {0} filled from itemSIDs by the helper.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_ITEMS", "SID in ({0})", divVal, itemSIDs);
        }

        public int DeleteItemRecordsByDivVal(string divVal)
        {
            // One statement clears the division and returns the number of rows removed; a null
            // divVal removes none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertItems(IEnumerable<CBT_QB_ITEM> entities)
        {
            // The text is built once, and each entity gets a fresh command. An exception from one
            // insert ends the loop and no count is returned; for example, three single-row inserts
            // return 3.
            string sql = "insert into " + TABLE_NAME + "(SID,FAMILY_CODE,CODE,BODY,PLAIN_TEXT,SUB_COUNT,FULL_MARKS,ATTRIBUTE_SET_SID,TEMPLATE_CONFIG_XML,DIV_VAL) values(@SID,@FAMILY_CODE,@CODE,@BODY,@PLAIN_TEXT,@SUB_COUNT,@FULL_MARKS,@ATTRIBUTE_SET_SID,@TEMPLATE_CONFIG_XML,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_ITEM entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "FAMILY_CODE", DbType.String, entity.FAMILY_CODE);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "BODY", DbType.String, entity.BODY);
                Database.AddInParameter(command, "PLAIN_TEXT", DbType.String, entity.PLAIN_TEXT);
                Database.AddInParameter(command, "SUB_COUNT", DbType.Int32, entity.SUB_COUNT);
                // FULL_MARKS is bound as DbType.Single, so fractional marks are kept; SUB_COUNT
                // goes in as DbType.Int32.
                Database.AddInParameter(command, "FULL_MARKS", DbType.Single, entity.FULL_MARKS);
                Database.AddInParameter(command, "ATTRIBUTE_SET_SID", DbType.String, entity.ATTRIBUTE_SET_SID);
                Database.AddInParameter(command, "TEMPLATE_CONFIG_XML", DbType.String, entity.TEMPLATE_CONFIG_XML);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_ITEM> LoadItemsBySIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // Enumerated once so the placeholder text from InParams and the values bound by
            // AddInParams come from the same SIDs in the same order.
            List<string> sidList = itemSIDs.ToList();
            // An empty list returns at once, because SQL Server rejects an empty "in ()".
            if (sidList.Count == 0)
            {
                return new List<CBT_QB_ITEM>();
            }
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_ITEMS where SID in (" + EntLibCBTQBSQL.InParams("SID", sidList) + ") and " + EntLibCBTQBSQL.DivVal("", divVal));
            EntLibCBTQBSQL.AddInParams(Database, command, "SID", sidList);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            // MakeAllFromDataReader returns a filled List, so disposing the reader at the end of
            // the using block loses nothing.
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_QB_ITEM.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Returns each attribute set SID used by the given items once, in no set order since the
        /// query has no "order by". Example: items A and B on set S1 and item C on S2 give two
        /// entries, S1 and S2. The result is an IEnumerable&lt;string&gt; of the shape
        /// LoadAttributeSetsBySIDs takes.
        /// </summary>
        public List<string> LoadAttrSetSIDsWithDistinctByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            List<string> result = new List<string>();
            List<string> sidList = itemSIDs.ToList();
            if (sidList.Count == 0)
            {
                return result;
            }
            // The "distinct" is done by SQL Server, so the loop below needs no duplicate check of
            // its own.
            DbCommand command = GetSqlStringCommand(Database, "select distinct ATTRIBUTE_SET_SID from CBT_QB_ITEMS where SID in (" + EntLibCBTQBSQL.InParams("SID", sidList) + ") and " + EntLibCBTQBSQL.DivVal("", divVal));
            EntLibCBTQBSQL.AddInParams(Database, command, "SID", sidList);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    // Each value is converted through SQLValue.GetString rather than a direct cast
                    // of the reader column.
                    result.Add(SQLValue.GetString(reader["ATTRIBUTE_SET_SID"]));
                }
            }
            return result;
        }

        #endregion
    }
}

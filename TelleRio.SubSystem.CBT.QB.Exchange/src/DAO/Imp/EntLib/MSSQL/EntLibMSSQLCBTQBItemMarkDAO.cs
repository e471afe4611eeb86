/*
 * Reads and writes rows of the CBT_QB_ITEM_MARKS table on SQL Server through the inherited
 * Database, and scopes every query to one DIV_VAL. Bulk transfer works in three ways: export
 * returns an open reader over a division, import feeds any reader to the inherited
 * ImportRecordsForEach along with this table's field list, and delete removes a division.
 * InsertItemMarks writes entities one command at a time. LoadItemMarksByItemSIDs reads the marks
 * of a set of items into a finished list.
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
    /// 基于EntLibMSSQL实现的针对CBT_QB_ITEM_MARKS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBItemMarkDAO : EntLibMSSQLDAO, ICBTQBItemMarkDAO
    {
        private const string TABLE_NAME = "CBT_QB_ITEM_MARKS";

        public EntLibMSSQLCBTQBItemMarkDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBItemMarkDAO成员

        public int ImportItemMarkRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ITEM_MARKS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportItemMarkRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportItemMarkRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // The filter template keeps a {0} slot and goes to EntLibCBTQBSQL.ExportByItemSIDs
            // together with divVal and the SIDs. Commands are created through the inherited
            // GetSqlStringCommand, which is passed in as a lambda.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_ITEM_MARKS", "ITEM_SID in ({0})", divVal, itemSIDs);
        }

        public int DeleteItemMarkRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertItemMarks(IEnumerable<CBT_QB_ITEM_MARK> entities)
        {
            // The SQL text is built once, but each entity gets a new command because parameters
            // are added per command. Each insert is a separate statement, so if a later insert
            // fails, the earlier rows stay unless an enclosing transaction rolls them back.
            string sql = "insert into " + TABLE_NAME + "(SID,ITEM_SID,SUBITEM_SID,INTERACTION_SID,MARK_XML,DIV_VAL) values(@SID,@ITEM_SID,@SUBITEM_SID,@INTERACTION_SID,@MARK_XML,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_ITEM_MARK entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "ITEM_SID", DbType.String, entity.ITEM_SID);
                Database.AddInParameter(command, "SUBITEM_SID", DbType.String, entity.SUBITEM_SID);
                Database.AddInParameter(command, "INTERACTION_SID", DbType.String, entity.INTERACTION_SID);
                Database.AddInParameter(command, "MARK_XML", DbType.String, entity.MARK_XML);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        public List<CBT_QB_ITEM_MARK> LoadItemMarksByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // Listing the SIDs once means the emptiness check, the placeholders and the parameter
            // values all see the same items, even when itemSIDs is a lazy query.
            List<string> sidList = itemSIDs.ToList();
            // With no SIDs there is nothing to match, so the method returns an empty list without
            // touching the database.
            if (sidList.Count == 0)
            {
                return new List<CBT_QB_ITEM_MARK>();
            }
            // InParams here and AddInParams below get the same name "SID" and the same list, so
            // the placeholders and the added parameters line up; the column being filtered is
            // ITEM_SID. The empty first argument to DivVal, unlike the "pips." used in joins,
            // leaves DIV_VAL unqualified.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_ITEM_MARKS where ITEM_SID in (" + EntLibCBTQBSQL.InParams("SID", sidList) + ") and " + EntLibCBTQBSQL.DivVal("", divVal));
            EntLibCBTQBSQL.AddInParams(Database, command, "SID", sidList);
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            // MakeAllFromDataReader returns a complete List, so every mark is read before the
            // using block disposes the reader.
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_QB_ITEM_MARK.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}

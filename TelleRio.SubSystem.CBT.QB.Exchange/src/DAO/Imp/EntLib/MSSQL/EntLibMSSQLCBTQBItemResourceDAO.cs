/*
 * Reads and writes rows of the item resource table on SQL Server through the Database object
 * inherited from the base DAO. Records move in bulk through IDataReader: import hands a reader to
 * the base class's per-record helper, and the export methods return open readers filtered by
 * division value or by item SIDs. Insert, delete and load build parameterized SQL from the table's
 * column-name constants and run it with commands made by GetSqlStringCommand. Each method creates
 * its own command, so no call order is needed beyond constructing the object with a connection
 * string.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.MSSQL
{
    public partial class EntLibMSSQLCBTQBItemResourceDAO : EntLibMSSQLDAO, ICBTQBItemResourceDAO
    {
        /// <summary>
        /// Returns this instance, so m_DAOBase.Database is the same Database object inherited from
        /// the base class; it holds no separate state.
        /// </summary>
        private EntLibMSSQLCBTQBItemResourceDAO m_DAOBase { get { return this; } }

        public EntLibMSSQLCBTQBItemResourceDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Passes the reader, the table name and the table's field list to the base class helper
        /// and returns its count unchanged.
        /// </summary>
        public int ImportItemResourceRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, TableName.CBT_QB_ITEM_RESOURCES_NAME, TABLE_CBT_QB_ITEM_RESOURCES.GetFields());
        }

        public IDataReader ExportItemResourceRecordsByDivVal(string divVal)
        {
            // The reader is returned still open; the caller owns it and must dispose it. A null
            // divVal is bound as-is here rather than rewritten to an is null test as
            // LoadItemResourcesByItemSIDs does.
            string sql = "select * from " + TableName.CBT_QB_ITEM_RESOURCES_NAME + " where " + TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL + "=@DIV_VAL";
            DbCommand command = this.GetSqlStringCommand(m_DAOBase.Database, sql);
            m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL, DbType.String, divVal);
            return m_DAOBase.Database.ExecuteReader(command);
        }

        public int DeleteItemResourceRecordsByDivVal(string divVal)
        {
            // Returns the number of rows deleted as reported by ExecuteNonQuery, which is zero
            // when the division has no rows.
            string sql = "delete from " + TableName.CBT_QB_ITEM_RESOURCES_NAME + " where " + TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL + "=@DIV_VAL";
            DbCommand command = this.GetSqlStringCommand(m_DAOBase.Database, sql);
            m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL, DbType.String, divVal);
            return m_DAOBase.Database.ExecuteNonQuery(command);
        }

        public int InsertItemResources(IEnumerable<CBT_QB_ITEM_RESOURCE> entities)
        {
            // The column list and the placeholder list use the same constants in the same order,
            // so each @name placeholder lines up with the parameter added under that constant
            // below.
            string sql = "insert into " + TableName.CBT_QB_ITEM_RESOURCES_NAME + "("
                + TABLE_CBT_QB_ITEM_RESOURCES.SID + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.DATA + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.ITEM_SID + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.EXTENSION + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.NAME + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.CREATE_DATE + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.SUBITEM_SID + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.SIZE + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.TYPE_VALUE + ","
                + TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL
                + ") values("
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.SID + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.DATA + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.ITEM_SID + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.EXTENSION + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.NAME + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.CREATE_DATE + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.SUBITEM_SID + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.SIZE + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.TYPE_VALUE + ","
                + "@" + TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL + ")";

            int nEffectCount = 0;
            foreach (CBT_QB_ITEM_RESOURCE entity in entities)
            {
                // A fresh command is built for every entity, so parameters never carry over from
                // the previous row; each row is its own ExecuteNonQuery round trip.
                DbCommand command = this.GetSqlStringCommand(m_DAOBase.Database, sql);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.SID, DbType.String, entity.SID);
                // DATA and CREATE_DATE pass through SQLValue converters before binding, while the
                // other fields are bound directly.
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.DATA, DbType.Binary, SQLValue.FromBinary(entity.DATA));
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.ITEM_SID, DbType.String, entity.ITEM_SID);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.EXTENSION, DbType.String, entity.EXTENSION);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.NAME, DbType.String, entity.NAME);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.CREATE_DATE, DbType.DateTime, SQLValue.FromDateTime(entity.CREATE_DATE));
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.SUBITEM_SID, DbType.String, entity.SUBITEM_SID);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.SIZE, DbType.Int32, entity.SIZE);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.TYPE_VALUE, DbType.Int32, entity.TYPE_VALUE);
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL, DbType.String, entity.DIV_VAL);

                // Sums the affected-row counts; for an empty sequence the loop never runs and 0 is
                // returned. An exception from any insert propagates, and the remaining entities
                // are not inserted.
                nEffectCount += m_DAOBase.Database.ExecuteNonQuery(command);
            }

            return nEffectCount;
        }

        public List<CBT_QB_ITEM_RESOURCE> LoadItemResourcesByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            List<CBT_QB_ITEM_RESOURCE> list = new List<CBT_QB_ITEM_RESOURCE>();

            // Returns early on an empty sequence because the IN list below would otherwise be
            // empty. Count() and ToList() each enumerate itemSIDs, so a lazily evaluated sequence
            // is walked twice.
            if (itemSIDs.Count() == 0)
            {
                return list;
            }

            List<string> sidList = itemSIDs.ToList();
            List<string> sidParamNames = new List<string>();
            for (int i = 0; i < sidList.Count; i++)
            {
                // Parameter names are the ITEM_SID constant followed by the index. For two SIDs
                // the names end in 0 and 1, and sidList[0] and sidList[1] are bound to them below,
                // giving one placeholder per value.
                sidParamNames.Add(TABLE_CBT_QB_ITEM_RESOURCES.ITEM_SID + i);
            }

            // For two SIDs and a non-null divVal the filter reads in (@<ITEM_SID>0,@<ITEM_SID>1)
            // and <DIV_VAL>=@DIV_VAL. A null divVal yields an is null test instead, because an
            // equality test against NULL matches no rows in SQL.
            string sql = "select * from " + TableName.CBT_QB_ITEM_RESOURCES_NAME + " where " + TABLE_CBT_QB_ITEM_RESOURCES.ITEM_SID
                       + " in (" + string.Join(",", sidParamNames.Select(name => "@" + name).ToArray()) + ")"
                       + " and " + (divVal == null
                           ? TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL + " is null"
                           : TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL + "=@DIV_VAL");
            DbCommand command = GetSqlStringCommand(m_DAOBase.Database, sql);
            for (int i = 0; i < sidList.Count; i++)
            {
                m_DAOBase.Database.AddInParameter(command, sidParamNames[i], DbType.String, sidList[i]);
            }
            // The DIV_VAL parameter is only added when the SQL text contains its placeholder.
            if (divVal != null)
            {
                m_DAOBase.Database.AddInParameter(command, TABLE_CBT_QB_ITEM_RESOURCES.DIV_VAL, DbType.String, divVal);
            }
            // The reader is disposed when the block exits, so MakeAllFromDataReader must finish
            // reading every row before the list is returned.
            using (IDataReader reader = m_DAOBase.Database.ExecuteReader(command))
            {
                return CBT_QB_ITEM_RESOURCE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportItemResourceRecordsByItemSIDs(string divVal, System.Collections.Generic.IEnumerable<string> itemSIDs)
        {
            // Delegates to a shared helper. It passes the inherited Database, a callback that
            // turns SQL text into a command, the literal table name, and an item filter whose {0}
            // slot takes the item SID list.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_ITEM_RESOURCES", "ITEM_SID in ({0})", divVal, itemSIDs);
        }
    }
}

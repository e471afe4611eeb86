/*
 * Stores and reads CBT_QB_FILEOPER_INTERACTIONS rows on SQL Server through the Enterprise Library
 * Database inherited from EntLibMSSQLDAO. Export, delete and import act on whole divisions or
 * readers directly. Export and load by item SIDs go through the shared EntLibCBTQBSQL helpers,
 * which build commands with this DAO's GetSqlStringCommand. Insert binds each entity field by
 * field, and the file package alone is converted through SQLValue.FromBinary before binding. Every
 * method creates its own command, so no call order is required.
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
    /// 基于EntLibMSSQL实现的针对CBT_QB_FILEOPER_INTERACTIONS表的数据访问对象类
    /// </summary>
    public class EntLibMSSQLCBTQBFileOperInteractionDAO : EntLibMSSQLDAO, ICBTQBFileOperInteractionDAO
    {
        /// <summary>
        /// Used by every statement here except the item-SID export, which spells the same name out.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_FILEOPER_INTERACTIONS";

        public EntLibMSSQLCBTQBFileOperInteractionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBFileOperInteractionDAO成员

        public int ImportFileOperInteractionRecords(IDataReader dataReader)
        {
            // Import takes its columns from TABLE_CBT_QB_FILEOPER_INTERACTIONS.GetFields(), which
            // is kept separately from the insert column list below; both must change together when
            // the table gains a column.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_FILEOPER_INTERACTIONS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportFileOperInteractionRecordsByDivVal(string divVal)
        {
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Rows of the division that belong to the given items; the caller must dispose the reader.
        /// </summary>
        public IDataReader ExportFileOperInteractionRecordsByItemSIDs(string divVal, IEnumerable<string> itemSIDs)
        {
            // Filters with the same INTERACTIONS_OF_ITEMS condition as the choice and gap-match
            // DAOs. The lambda gives the helper this DAO's way of creating a command on Database.
            return EntLibCBTQBSQL.ExportByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), "CBT_QB_FILEOPER_INTERACTIONS", EntLibCBTQBSQL.INTERACTIONS_OF_ITEMS, divVal, itemSIDs);
        }

        public int DeleteFileOperInteractionRecordsByDivVal(string divVal)
        {
            // Removes all rows of the division in one statement and returns how many went; a null
            // divVal matches none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertFileOperInteractions(IEnumerable<CBT_QB_FILEOPER_INTERACTION> entities)
        {
            // The text is built once, and each entity gets a fresh command with its own parameter
            // set. An exception from one insert stops the loop, leaving earlier rows written and
            // returning no count.
            string sql = "insert into " + TABLE_NAME + "(SID,FILE_PACKAGE_DATA,SETTING_XML,FILE_OPERATIONS_TYPE_VALUE,CODE,PACKAGE_RESOURCE_SID,DIV_VAL) values(@SID,@FILE_PACKAGE_DATA,@SETTING_XML,@FILE_OPERATIONS_TYPE_VALUE,@CODE,@PACKAGE_RESOURCE_SID,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_FILEOPER_INTERACTION entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                // Only FILE_PACKAGE_DATA passes through SQLValue.FromBinary before being bound as
                // DbType.Binary; the other fields are bound as the entity holds them.
                Database.AddInParameter(command, "FILE_PACKAGE_DATA", DbType.Binary, SQLValue.FromBinary(entity.FILE_PACKAGE_DATA));
                Database.AddInParameter(command, "SETTING_XML", DbType.String, entity.SETTING_XML);
                Database.AddInParameter(command, "FILE_OPERATIONS_TYPE_VALUE", DbType.Int32, entity.FILE_OPERATIONS_TYPE_VALUE);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "PACKAGE_RESOURCE_SID", DbType.String, entity.PACKAGE_RESOURCE_SID);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Keyed by item SID, then sub-item SID; rows come in item, sub-item and SEQ order.
        /// </summary>
        public Dictionary<string, Dictionary<string, Dictionary<string, CBT_QB_FILEOPER_INTERACTION>>> LoadFileOperInteractionsByItemSIDs(IEnumerable<string> itemSIDs, string divVal)
        {
            // The inner dictionary is keyed by each row's own SID through the e => e.SID selector
            // handed to the shared helper.
            return EntLibCBTQBSQL.LoadByItemSIDs(Database, sql => GetSqlStringCommand(Database, sql), TABLE_NAME, itemSIDs, divVal, CBT_QB_FILEOPER_INTERACTION.ReadFromDataReader, e => e.SID);
        }

        #endregion
    }
}

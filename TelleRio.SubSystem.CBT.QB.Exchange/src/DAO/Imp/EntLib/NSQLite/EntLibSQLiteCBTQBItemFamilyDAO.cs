/*
 * Moves item-family rows of one SQLite package in and out, scoped by division value (DIV_VAL).
 * Import copies rows from a caller's reader through the base class, using the table's field list.
 * Export hands back an open reader for one division, delete removes one division, and insert
 * writes entities one command at a time. LoadItemFamilys reads a division into a dictionary keyed
 * by CODE, building its where clause and parameter through EntLibCBTQBSQL.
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

namespace TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 基于EntLibSQLite实现的针对CBT_QB_ITEM_FAMIS表的数据访问对象类
    /// </summary>
    public class EntLibSQLiteCBTQBItemFamilyDAO : EntLibSQLiteDAO, ICBTQBItemFamilyDAO
    {
        /// <summary>
        /// Used by import, export, delete and insert. LoadItemFamilys writes the table name into
        /// its SQL directly, so a rename must change both.
        /// </summary>
        private const string TABLE_NAME = "CBT_QB_ITEM_FAMIS";

        public EntLibSQLiteCBTQBItemFamilyDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTQBItemFamilyDAO成员

        public int ImportItemFamilyRecords(IDataReader dataReader)
        {
            // The field list comes from TABLE_CBT_QB_ITEM_FAMILYS.GetFields(), and the reader is
            // not disposed here.
            return ImportRecordsForEach(dataReader, TABLE_NAME, TABLE_CBT_QB_ITEM_FAMILYS.GetFields());
        }

        /// <summary>
        /// The caller must dispose the reader; a null divVal matches no rows, as "=" never matches null.
        /// </summary>
        public IDataReader ExportItemFamilyRecordsByDivVal(string divVal)
        {
            // DIV_VAL is a bound parameter, so divVal is compared as literal text.
            DbCommand command = GetSqlStringCommand(Database, "select * from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteReader(command);
        }

        public int DeleteItemFamilyRecordsByDivVal(string divVal)
        {
            // Returns the count of deleted rows, which is 0 if the division has none.
            DbCommand command = GetSqlStringCommand(Database, "delete from " + TABLE_NAME + " where DIV_VAL=@DIV_VAL");
            Database.AddInParameter(command, "DIV_VAL", DbType.String, divVal);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// One insert per entity; returns the sum of the affected rows, 0 for an empty sequence.
        /// </summary>
        public int InsertItemFamilys(IEnumerable<CBT_QB_ITEM_FAMILY> entities)
        {
            // Built once for all entities; its five columns must match the parameters bound in the
            // loop.
            string sql = "insert into " + TABLE_NAME + "(CODE,NAME,VIEW_COUNT,TEMPLATE_SHELL,DIV_VAL) values(@CODE,@NAME,@VIEW_COUNT,@TEMPLATE_SHELL,@DIV_VAL)";
            int count = 0;
            foreach (CBT_QB_ITEM_FAMILY entity in entities)
            {
                DbCommand command = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "VIEW_COUNT", DbType.Int32, entity.VIEW_COUNT);
                Database.AddInParameter(command, "TEMPLATE_SHELL", DbType.String, entity.TEMPLATE_SHELL);
                Database.AddInParameter(command, "DIV_VAL", DbType.String, entity.DIV_VAL);
                // Each successful insert normally adds 1. If one throws, the rows already inserted
                // remain and no count is returned.
                count += Database.ExecuteNonQuery(command);
            }
            return count;
        }

        /// <summary>
        /// Families of the division keyed by CODE.
        /// </summary>
        public Dictionary<string, CBT_QB_ITEM_FAMILY> LoadItemFamilys(string divVal)
        {
            Dictionary<string, CBT_QB_ITEM_FAMILY> result = new Dictionary<string, CBT_QB_ITEM_FAMILY>();
            // The where clause comes from DivVal and its parameter from AddDivVal. Both get the
            // same divVal, so the clause and the parameter agree.
            DbCommand command = GetSqlStringCommand(Database, "select * from CBT_QB_ITEM_FAMIS where " + EntLibCBTQBSQL.DivVal("", divVal));
            EntLibCBTQBSQL.AddDivVal(Database, command, divVal);
            // The using block closes the reader even when mapping a row throws.
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    CBT_QB_ITEM_FAMILY entity = CBT_QB_ITEM_FAMILY.ReadFromDataReader(reader);
                    // Assigning through the indexer means a later row with the same CODE replaces
                    // the earlier one instead of throwing. A null CODE makes the dictionary throw.
                    result[entity.CODE] = entity;
                }
            }
            return result;
        }

        #endregion
    }
}

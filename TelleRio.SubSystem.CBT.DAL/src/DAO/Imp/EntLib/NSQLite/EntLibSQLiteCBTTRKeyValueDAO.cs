/*
 * Keeps string values under string keys in the CBT_TR_KEYVALUES table of a SQLite store, running
 * each statement through the inherited EntLibSQLiteDAO helpers. Import methods copy rows from a
 * data reader, and export methods return open readers over all rows or over one key. The remaining
 * methods insert, update, delete or read a value by key.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRKeyValueDAO : Common.EntLib.EntLibSQLiteDAO, Inf.ICBTTRKeyValueDAO, Common.ICBTRecordImport
    {
        #region constructor

        public EntLibSQLiteCBTTRKeyValueDAO(string connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region ICBTRecordImport

        /// <summary>
        /// Passes the reader, the table name and the TABLE_CBT_TR_KEYVALUES field list to the
        /// inherited import helper. The batch variant differs only in the helper it calls.
        /// </summary>
        public int ImportKeyValueRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, Entity.CBT_TR_KEYVALUE.TABLE_NAME, TABLE_CBT_TR_KEYVALUES.GetFields());
        }

        public int ImportKeyValueRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, Entity.CBT_TR_KEYVALUE.TABLE_NAME, TABLE_CBT_TR_KEYVALUES.GetFields());
        }

        #endregion

        #region ICBTRecordExport

        public IDataReader ExportKeyValueRecords()
        {
            string sql = "select * from "+Entity.CBT_TR_KEYVALUE.TABLE_NAME;

            // A null callback binds no parameters. The returned reader stays open for the caller
            // to dispose.
            return ExecuteReaderBySql(sql, null);
        }

        public IDataReader ExportKeyValueRecordsByKey(string key)
        {
            string sql = "select * from " + Entity.CBT_TR_KEYVALUE.TABLE_NAME + " where KEY=@KEY";

            return ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "KEY", DbType.String, key);
            });
        }
        #endregion

        #region ICBTDAO

        /// <summary>
        /// 删除指定键的参数
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>删除参数数量</returns>
        public int DeleteKeyValueRecordsByKey(string key)
        {
            // Removes every row with this key and returns how many were removed, so 0 means the
            // key was absent. DeleteKeyValueByKey below runs the same delete.
            string deleteSql = "delete from " + Entity.CBT_TR_KEYVALUE.TABLE_NAME + " where KEY=@KEY";

            return ExecuteNonQueryBySql(deleteSql, command =>
            {
                Database.AddInParameter(command, "KEY", DbType.String, key);
            });
        }

        public int InsertKeyValue(Entity.CBT_TR_KEYVALUE entity)
        {
            // No check for an existing key is made here; changing a stored value goes through
            // UpdateKeyValueByKey.
            string sql = "insert into CBT_TR_KEYVALUES(KEY,VALUE) values(@KEY,@VALUE)";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "KEY", DbType.String, entity.KEY);
                Database.AddInParameter(command, "VALUE", DbType.String, entity.VALUE);
            });
        }

        public int UpdateKeyValueByKey(Entity.CBT_TR_KEYVALUE entity)
        {
            // Only updates: an absent key yields 0 rows affected and no row is created.
            string sql = "update CBT_TR_KEYVALUES set VALUE=@VALUE where KEY=@KEY";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "KEY", DbType.String, entity.KEY);
                Database.AddInParameter(command, "VALUE", DbType.String, entity.VALUE);
            });
        }

        public int DeleteKeyValueByKey(string key)
        {
            string sql = "delete from CBT_TR_KEYVALUES where KEY=@KEY";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "KEY", DbType.String, key);
            });
        }

        public string LoadValueByKey(string key)
        {
            string sql = "select VALUE from CBT_TR_KEYVALUES where KEY=@KEY";
            // Stays null when no row matches the key.
            string value = null;

            using (IDataReader dataReader=ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "KEY", DbType.String, key);
            }))
            {
                // Only the first row is read because break ends the loop. With no ORDER BY, which
                // row comes first among several for one key is not fixed.
                while (dataReader.Read())
                {
                    value=SQLValue.GetString(dataReader["VALUE"]);
                    break;
                }
            }

            return value;
        }
        #endregion
    }
}

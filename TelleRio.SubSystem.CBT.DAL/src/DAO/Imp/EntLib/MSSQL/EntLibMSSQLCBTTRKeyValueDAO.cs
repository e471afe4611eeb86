/*
 * Reads and writes rows of CBT_TR_KEYVALUES, which hold a KEY and a VALUE string column. Archive
 * import goes through the base class's per-row or batched import with this table's field list. The
 * two export methods return open readers that the caller must dispose. Every other method builds a
 * SQL string command on the shared Database, binds KEY and, where needed, VALUE as named string
 * parameters, and executes it.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
	/// <summary>
	/// 系统表操作类(EntLib + SQL Server 实现)
	/// </summary>
	public class EntLibMSSQLCBTTRKeyValueDAO:EntLibMSSQLDAO,ICBTTRKeyValueDAO,ICBTRecordImport
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="connectionString">连接字符串</param>
		public EntLibMSSQLCBTTRKeyValueDAO(string connectionString)
			: base(connectionString)
		{

		}


        /// <summary>
        /// 导入归档数据
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        public int ImportKeyValueRecords(IDataReader dataReader)
        {
            // Passes the table name and the field list from TABLE_CBT_TR_KEYVALUES.GetFields() to
            // the base class's row-by-row import.
            return this.ImportRecordsForEach(dataReader, "CBT_TR_KEYVALUES", TABLE_CBT_TR_KEYVALUES.GetFields());
        }

        /// <summary>
        /// 导入归档数据(分批实现)
        /// </summary>
        /// <param name="dataReader">数据源读取器</param>
        /// <returns>导入的记录数</returns>
        /// <remarks>分批实现会大大降低数据库响应次数, 效率比逐条的方式高2.35倍</remarks>
        public int ImportKeyValueRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table and field list as the per-row import, but sends them through the
            // base class's batched import.
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_KEYVALUES", TABLE_CBT_TR_KEYVALUES.GetFields());
        }

        /// <summary>
        /// 导出考试配置记录
        /// </summary>
        /// <returns>数据读取器</returns>
        public IDataReader ExportKeyValueRecords()
        {
            // Has no filter, so every configuration row is exported; the returned reader stays
            // open for the caller to dispose.
            var strQuery = @"select * from CBT_TR_KEYVALUES";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            return Database.ExecuteReader(dbCommandWrapper);
        }

        /// <summary>
        /// 导出指定的考试配置记录
        /// </summary>
        /// <param name="key">指定的考试配置键</param>
        /// <returns>数据读取器</returns>
        public IDataReader ExportKeyValueRecordsByKey(string key)
        {
            // Filters on KEY alone. The reader is returned open, so the caller must dispose it.
            var strQuery = @"select * from CBT_TR_KEYVALUES where KEY=@KEY";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "KEY", DbType.String, key);

            return Database.ExecuteReader(dbCommandWrapper);
        }

        /// <summary>
        /// 删除指定的考试配置记录
        /// </summary>
        /// <param name="key">指定的考试配置键</param>
        /// <returns>删除的记录数</returns>
        public int DeleteKeyValueRecordsByKey(string key)
        {
            // Returns the number of rows removed, or 0 when the key is absent.
            var strQuery = @"delete from CBT_TR_KEYVALUES where KEY=@KEY";

            var dbCommandWrapper = this.GetSqlStringCommand(Database, strQuery);

            Database.AddInParameter(dbCommandWrapper, "KEY", DbType.String, key);

            return Database.ExecuteNonQuery(dbCommandWrapper);
        }

        #region ICBTTRKeyValueDAO 成员

        /// <summary>
        /// 插入一个KeyValue
        /// </summary>
        /// <param name="entity">待插入的KeyValue实体</param>
        /// <returns>成功插入的记录数</returns>
        public int InsertKeyValue(CBT_TR_KEYVALUE entity)
        {
            // A plain insert with no existence check. Whether a second row with the same key is
            // rejected depends on the table's constraints; if it is stored, LoadValueByKey sees
            // only one of the rows.
            var strQuery = @"insert into CBT_TR_KEYVALUES(KEY,VALUE) values(@KEY,@VALUE)";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "KEY", DbType.String, entity.KEY);
            this.Database.AddInParameter(dbCommandWrapper, "VALUE", DbType.String, entity.VALUE);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 根据Key编辑考试配置信息
        /// </summary>
        /// <param name="entity">考试配置实体</param>
        /// <returns>成功修改的记录</returns>
        public int UpdateKeyValueByKey(CBT_TR_KEYVALUE entity)
        {
            // Only updates, so a key with no row returns 0 and nothing is added; in that case the
            // caller must use InsertKeyValue.
            var strQuery = @"update CBT_TR_KEYVALUES set VALUE=@VALUE where KEY=@KEY";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "KEY", DbType.String, entity.KEY);
            this.Database.AddInParameter(dbCommandWrapper, "VALUE", DbType.String, entity.VALUE);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 删除Key指定的KeyValue
        /// </summary>
        /// <param name="key">键值</param>
        /// <returns>成功删除的记录数</returns>
        public int DeleteKeyValueByKey(string key)
        {
            // Runs the same delete as DeleteKeyValueRecordsByKey; this is the ICBTTRKeyValueDAO
            // member.
            var strQuery = @"delete from CBT_TR_KEYVALUES where KEY=@KEY";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "KEY", DbType.String, key);

            return this.Database.ExecuteNonQuery(dbCommandWrapper);
        }

        /// <summary>
        /// 根据Key读取VALUE
        /// </summary>
        /// <param name="key">配置 Key</param>
        /// <returns>配置值</returns>
        public string LoadValueByKey(string key)
        {
            var strQuery = @"select VALUE from CBT_TR_KEYVALUES where KEY=@KEY";

            var dbCommandWrapper = this.GetSqlStringCommand(this.Database, strQuery);

            this.Database.AddInParameter(dbCommandWrapper, "KEY", DbType.String, key);

            using (IDataReader reader = this.Database.ExecuteReader(dbCommandWrapper))
            {
                // The loop returns on the first row read, and with no ORDER BY nothing decides
                // which row comes first when a key repeats. The using block still disposes the
                // reader on that early return.
                while (reader.Read())
                {
                    return SQLValue.GetString(reader["VALUE"]);
                }
            }

            // Reached only when no row has the key.
            return null;
        }
        #endregion
    }
}

/*
 * Implements the base DAO for SQLite through Enterprise Library: the Database is built lazily from
 * the connection string, and every command built here gets this instance's CommandTimeout. Each
 * ExecuteXxxBySql helper builds a text command, lets an optional callback add parameters, and runs
 * it on Database. The import methods format one command text for the table and field list and
 * execute it once per reader row, so every batch variant ends in the row-by-row path. The generic
 * overloads first adapt the object list to a data reader.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;
using System.Collections.Generic;
using System;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Reader;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    /*
     * This class was auto-generated:
     * java mirc ExpAddCode -p ../Database/Sqlite/SS/BZ003/BZ003.exps EntLibSQLiteDAO -ext cs -dir ../../source/子系统/BZ003CBT/DAL/VelviZa/DotNet/SQLiteDAOForEntLib/ -showMetaInfo
     */
    
    /// <summary>
    /// 该类包含了自动生成EntLib DAO的ER对象相关接口的具体实现，
    /// 对应的ER数据文件为../Database/Sqlite/SS/BZ003/BZ003.exps。
    /// </summary>
    public class EntLibSQLiteDAO : EntLibDAOBase, ICBTRecordImport
    {
        #region Database

        /// <summary>
        /// EntLib数据库连接对象。
        /// </summary>
        private Database db = null;

        #endregion

        #region Command Timeout

        /// <summary>
        /// 获取或设置默认命令执行等待秒数。
        /// </summary>
        public static int DefaultCommandTimeout { get; set; }

        /// <summary>
        /// Supplies the timeout for instances built without one; int.MaxValue seconds applies until
        /// code changes DefaultCommandTimeout.
        /// </summary>
        static EntLibSQLiteDAO()
        {
            DefaultCommandTimeout = int.MaxValue;
        }

        /// <summary>
        /// 获取或设置当前DAO命令执行等待秒数。
        /// 如果是DAO连接或执行的时间无限期，请设置该值为0。
        /// </summary>
        public int CommandTimeout
        {
            get;
            set;
        }

        #endregion

        #region constructors / destructor

        /// <summary>
        /// Copies DefaultCommandTimeout at construction time, so a later change to the static value
        /// affects only instances created afterwards.
        /// </summary>
        public EntLibSQLiteDAO(string connectionString)
          : base(connectionString)
        {
            CommandTimeout = DefaultCommandTimeout;
        }

        public EntLibSQLiteDAO(string connectionString, int commandTimeout)
          : base(connectionString)
        {
            CommandTimeout = commandTimeout;
        }

        #endregion constructors / destructor

        #region Override Method

        /// <summary>
        /// Created on first access and then reused for the life of this object.
        /// </summary>
        protected override Database Database
        {
            get
            {
                if (db == null)
                {
                    try
                    {
                        // A failure during creation is rethrown as InvalidOperationException with
                        // the original exception as its inner exception.
                        db = EntLibDatabaseGenerator.CreateDatabase(ConnectionString, EntLibDatabaseProvider.SQLite);
                    }
                    catch (System.Exception ex)
                    {
                        throw new InvalidOperationException("An error occurred while creating database instance!", ex);
                    }
                    // A null result also throws, so the getter never returns null.
                    if (db == null)
                    {
                        throw new InvalidOperationException("Database can't be empty!");
                    }
                }
                return db;
            }
        }

        /// <summary>
        /// 根据 SQL 命令字符串获取 DbCommand 对象实例。
        /// Help method for Database.GetSqlStringCommand(sql).
        /// </summary>
        /// <param name="db"></param>
        /// <param name="commandText">SQL 命令字符串。</param>
        /// <returns>DbCommand 对象实例。</returns>
        protected DbCommand GetSqlStringCommand(Database db, string commandText)
        {
            // Uses the lazily created Database and applies this instance's CommandTimeout, so all
            // the SQL helpers below share one timeout setting.
            DbCommand cmd = Database.GetSqlStringCommand(commandText);
            cmd.CommandTimeout = CommandTimeout;
            return cmd;
        }

        /// <summary>
        /// 根据存储过程名及其参数获取 DbCommand 对象实例。
        /// Help method for Database.GetStoredProcCommand(storedProcedureName).
        /// </summary>
        /// <param name="db"></param>
        /// <param name="storedProcedureName">存储过程名。</param>
        /// <returns>DbCommand 对象实例。</returns>
        protected DbCommand GetStoredProcCommand(Database db, string storedProcedureName)
        {
            // Applies the same CommandTimeout as the SQL-text helper.
            DbCommand cmd = Database.GetStoredProcCommand(storedProcedureName);
            cmd.CommandTimeout = CommandTimeout;
            return cmd;
        }

        /// <summary>
        /// 执行SQL命令，返回记录集。
        /// </summary>
        /// <param name="sqlText">SQL语句。</param>
        /// <param name="addInParameter">查询命令的输入参数操作。</param>
        /// <returns>记录集。</returns>
        public IDataReader ExecuteReaderBySql(string sqlText, Action<DbCommand> addInParameter = null)
        {
            using (DbCommand cmd = GetSqlStringCommand(Database, sqlText))
            {
                // The callback runs before execution, so parameters it adds are bound; with null
                // the command runs without parameters.
                if (addInParameter != null)
                {
                    addInParameter(cmd);
                }
                return Database.ExecuteReader(cmd);
            }
        }

        /// <summary>
        /// 执行SQL命令，返回影响的行数。
        /// </summary>
        /// <param name="sqlText">SQL语句。</param>
        /// <param name="addInParameter">数据输入参数操作。</param>
        /// <returns>修改的行。</returns>
        public int ExecuteNonQueryBySql(string sqlText, Action<DbCommand> addInParameter = null, DbTransaction trans = null)
        {
            using (DbCommand cmd = GetSqlStringCommand(Database, sqlText))
            {
                if (addInParameter != null)
                {
                    addInParameter(cmd);
                }

                // With a transaction, Enterprise Library runs the command on that transaction's
                // connection; without one, Database opens and closes its own connection.
                if (trans != null)
                    return Database.ExecuteNonQuery(cmd, trans);
                else
                    return Database.ExecuteNonQuery(cmd);
            }
        }

        /// <summary>
        /// 执行SQL命令，返回第一行第一列的值。
        /// </summary>
        /// <param name="sqlText">SQL语句。</param>
        /// <param name="addInParameter">查询命令的参数操作。</param>
        /// <returns>第一行第一列的值。</returns>
        public object ExecuteScalarBySql(string sqlText, Action<DbCommand> addInParameter = null)
        {
            using (DbCommand cmd = GetSqlStringCommand(Database, sqlText))
            {
                if (addInParameter != null)
                {
                    addInParameter(cmd);
                }
                return Database.ExecuteScalar(cmd);
            }
        }

        /// <summary>
        /// 执行SQL命令，返回数据集。
        /// </summary>
        /// <param name="sqlText">SQL语句。</param>
        /// <param name="addInParameter">查询命令的输入参数操作。</param>
        /// <returns>查询结果集（DataSet）。</returns>
        public DataSet ExecuteDataSetBySql(string sqlText, Action<DbCommand> addInParameter = null)
        {
            using (DbCommand cmd = GetSqlStringCommand(Database, sqlText))
            {
                if (addInParameter != null)
                {
                    addInParameter(cmd);
                }

                return Database.ExecuteDataSet(cmd);
            }
        }

        #endregion Override Method

        #region ICBTRecordImport

        public int ImportRecordsForEach(IDataReader dataReader, string tableName, IEnumerable<DataField> fields)
        {
            // The command text is formatted once from the table and field names and reused for
            // every row; only the parameter values change between rows.
            var sql = SQLHelper.FormatImportCommandTextWithFieldName(tableName, DataField.GetFieldNames(fields));
            int rowCount = 0;
            // An empty reader returns 0; the reader is read to its end but not disposed here, so
            // the caller still owns it.
            while (dataReader.Read())
            {                
                // A new command per row keeps one row's parameters from carrying over to the next.
                using (var cmd = GetSqlStringCommand(Database, sql))
                {
                    foreach (var f in fields)
                    {
                        // Each parameter takes its value from the reader column with the field's
                        // name and its type from the field's DbType, in the order the fields are
                        // listed.
                        Database.AddInParameter(cmd, SQLHelper.FormatParamName(f.Name), f.DbType, dataReader[f.Name]);
                    }

                    // Sums the affected-row counts; for example, three rows that each affect one
                    // row return 3. If a row fails, the exception propagates after earlier rows
                    // have already executed, and the partial count is lost.
                    rowCount += Database.ExecuteNonQuery(cmd);
                }
            }

            return rowCount;
        }

        public int ImportRecordsForBatch(IDataReader dataReader, string tableName, IEnumerable<DataField> fields)
        {
            // SQLite has no bulk copy, so a batch is imported row by row.
            return ImportRecordsForEach(dataReader, tableName, fields);
        }

        public int ImportRecordsForBatch<T>(IList<T> tList, string tableName, IEnumerable<DataField> fields)
        {
            // Adapts the list to IDataReader so it can reuse the row-by-row import.
            return ImportRecordsForEach(new ObjectListDataReader<T>(tList), tableName, fields);
        }

        public int ImportRecordsForBatchWithoutTrans(IDataReader dataReader, string tableName, IEnumerable<DataField> fields)
        {
            // The row-by-row import opens no transaction of its own.
            return ImportRecordsForEach(dataReader, tableName, fields);
        }

        public int ImportRecordsForBatchWithoutTrans<T>(IList<T> tList, string tableName, IEnumerable<DataField> fields)
        {
            // Goes through the generic batch overload, which ends in the same row-by-row import.
            return ImportRecordsForBatch(tList, tableName, fields);
        }

        #endregion
    }
}

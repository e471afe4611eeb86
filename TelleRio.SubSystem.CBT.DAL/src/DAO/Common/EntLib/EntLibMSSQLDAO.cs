/*
 * Implements SQL Server data access on top of the Enterprise Library Database abstraction. It
 * builds a Database from the connection string on first use and gives every command it creates a
 * per-instance timeout. Rows can be loaded into a table from an IDataReader or from a list of
 * objects; FillDataTable turns a list into a DataTable by reflecting over the element type's
 * public properties. ImportRecordsForEach inserts one parameterised row at a time. The batch
 * variants stream through SqlBulkCopy, either inside a transaction opened with Begin and ended
 * with Commit or Rollback, or on whatever connection and transaction are already current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Reflection;
using System.Data.SqlClient;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    public class EntLibMSSQLDAO : EntLibDAOBase, ICBTRecordImport
    {
        /// <summary>
        /// Process-wide default, read only when an instance is constructed; the static constructor
        /// sets it to int.MaxValue, so changing it later affects only objects created afterwards.
        /// </summary>
        private static int sm_CommandTimeout;


        /// <summary>
        /// Database对应的CommandTimeout
        /// </summary>
        public static int DefaultCommandTimeout
        {
            get { return EntLibMSSQLDAO.sm_CommandTimeout; }
            set { EntLibMSSQLDAO.sm_CommandTimeout = value; }
        }

        static EntLibMSSQLDAO()
        {
            DefaultCommandTimeout = int.MaxValue;
        }

       
        /// <summary>
        /// Cached Database, created on the first access of the Database property and reused by
        /// every later call on this object.
        /// </summary>
        private Database db;

        /// <summary>
        /// Timeout in seconds copied onto every command built by GetSqlStringCommand and
        /// GetStoredProcCommand.
        /// </summary>
        private int m_CommandTimeout;

        /// <summary>
        /// Database对应的CommandTimeout
        /// </summary>
        public int CommandTimeout
        {
            get { return this.m_CommandTimeout; }
            set { this.m_CommandTimeout = value; }
        }


        /// <summary>
        /// 调用不建议直接初始化该实例，建议采用 EntLibDatabaseManager.CreateEntLibDatabase来创建
        /// </summary>
        public EntLibMSSQLDAO(String connectionString)
            : base(connectionString)
        {
            // Copies the static default at construction time; with the default left untouched,
            // commands from this instance get int.MaxValue seconds.
            this.CommandTimeout = DefaultCommandTimeout;
        }


        /// <summary>
        /// 调用不建议直接初始化该实例，建议采用 EntLibDatabaseManager.CreateEntLibDatabase来创建
        /// </summary>
        public EntLibMSSQLDAO(String connectionString,int commandTimeout)
            : base(connectionString)
        {
            this.CommandTimeout = commandTimeout;
        }

       
        /// <summary>
        /// 注：一般情况下不建议使用Database，因其需要定位相应Database的实现者
        /// </summary>
        protected override Database Database
        {
            get
            {
                if (this.db == null)
                {
                    try
                    {
                        // Any failure in the generator is wrapped in InvalidOperationException
                        // with the original as the inner exception, so callers see one exception
                        // type.
                        this.db = EntLibDatabaseGenerator.CreateDatabase(this.ConnectionString, EntLibDatabaseProvider.Sql);
                    }
                    catch (System.Exception ex)
                    {
                        throw new InvalidOperationException("An error occurred while creating database instance!", ex);
                    }

                    // A generator that returns null without throwing is also treated as an error,
                    // so the property never hands out null.
                    if (this.db == null)
                    {
                        throw new InvalidOperationException("Database can't be empty!");
                    }
                }

                return this.db;
            }
        }

        /// <summary>
        /// Creates a text command from this.Database and applies CommandTimeout; the derived DAOs
        /// build every SQL statement through it.
        /// </summary>
        protected DbCommand GetSqlStringCommand(Database db, string commandText)
        {
            DbCommand command = this.Database.GetSqlStringCommand(commandText);
            command.CommandTimeout = this.CommandTimeout;
            return command;
        }

        /// <summary>
        /// Same as GetSqlStringCommand, but the command runs the named stored procedure.
        /// </summary>
        protected DbCommand GetStoredProcCommand(Database db, string storedProcedureName)
        {
            DbCommand command = this.Database.GetStoredProcCommand(storedProcedureName);
            command.CommandTimeout = this.CommandTimeout;
            return command;
        }





        /// <summary>
        /// 将对象列表填充为DataTable
        /// </summary>
        public DataTable FillDataTable<T>(IList<T> modelList)
        {
            // Null or empty input yields null rather than an empty table.
            if (modelList == null || modelList.Count == 0)
            {
                return null;
            }

            // Columns come from the compile-time type T, not from the runtime type of the first
            // element, so properties that exist only on a subclass are ignored.
            DataTable dt = this.CreateData(modelList[0]);

            foreach (T model in modelList)
            {
                DataRow newRow = dt.NewRow();
                PropertyInfo[] propertys = typeof(T).GetProperties();
                foreach (PropertyInfo pi in propertys)
                {
                    object value = pi.GetValue(model, null);
                    // Values meant to be stored as NULL are normalised here: a float NaN, the
                    // default DateTime value (new DateTime()), and null references below all
                    // become DBNull.
                    if (value is float && float.IsNaN((Single)value))
                    {
                        value = DBNull.Value;
                    }
                    if (value is DateTime)
                    {
                        if(((DateTime)value)==new DateTime())
                        {
                            value = DBNull.Value;
                        }
                    }
                    // Column names equal property names, and the bulk-copy mappings use DataField
                    // names as source columns, so each field name must match a property name of T.
                    newRow[pi.Name] = value ?? DBNull.Value;
                }
                dt.Rows.Add(newRow);
            }

            return dt;
        }


        private DataTable CreateData<T>(T model)
        {
            DataTable dataTable = new DataTable(typeof(T).Name);
            PropertyInfo[] propertys = typeof(T).GetProperties();
            foreach (PropertyInfo pi in propertys)
            {
                // DataColumn cannot take a Nullable<T> type, so nullable properties are unwrapped;
                // for example, an int? property becomes an Int32 column that accepts DBNull.
                dataTable.Columns.Add(new DataColumn(pi.Name, Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType));
            }

            return dataTable;
        }



        /// <summary>
        /// 批量插入[使用原始1]
        /// </summary>
        public int ImportRecordsForEach(IDataReader dataReader, string tableName, IEnumerable<DataField> fields)
        {
            // The insert text is built once from the field list; each row then gets a fresh
            // command with one parameter per field, its value read from the reader column of the
            // same name.
            string cmdText = SQLHelper.FormatImportCommandText(tableName, DataField.GetFieldNames(fields));
            int num = 0;
            // No transaction is opened here; the result is the sum of affected rows, so an empty
            // reader returns 0.
            while (dataReader.Read())
            {
                using (DbCommand cmd = this.GetSqlStringCommand(this.Database, cmdText))
                {
                    foreach (DataField field in fields)
                    {
                        this.Database.AddInParameter(cmd, SQLHelper.FormatParamName(field.Name), field.DbType, dataReader[field.Name]);
                    }

                    num += this.Database.ExecuteNonQuery(cmd);
                }
            }
            return num;
        }

        /// <summary>
        /// 批量插入[使用原始2]
        /// </summary>
        public int ImportRecordsForBatch(IDataReader dataReader, string tableName, IEnumerable<DataField> fields)
        {
            try
            {
                this.Begin();
                // The casts require the Connection and Trans set up by Begin to be SQL Server
                // objects; the bulk copy then runs inside that transaction.
                SqlBulkCopy sqlBC = new SqlBulkCopy((SqlConnection)this.Connection, SqlBulkCopyOptions.Default, (SqlTransaction)this.Trans);
                foreach (DataField field in fields)
                {
                    // Each field maps a source column to the destination column of the same name;
                    // source columns not listed are not copied.
                    sqlBC.ColumnMappings.Add(field.Name, field.Name);
                }
                // Rows are sent in batches of 5000, and the whole copy may run up to 9999 seconds
                // before timing out.
                sqlBC.BatchSize = 5000;
                sqlBC.BulkCopyTimeout = 9999;
                sqlBC.DestinationTableName = tableName;
                sqlBC.WriteToServer(dataReader);

                // Commit happens only after WriteToServer returns; any exception rolls back the
                // whole copy and is thrown again.
                this.Commit();
            }
            catch (System.Exception ex)
            {
                this.Rollback();
                throw ex;
            }
            // Returns 1 on success regardless of how many rows were copied.
            return 1;
        }



        /// <summary>
        /// 批量插入[使用原始3]不能事务
        /// </summary>
        public int ImportRecordsForBatchWithoutTrans(IDataReader dataReader, String tableName, IEnumerable<DataField> fields)
        {

            /* 
             ExcuteNoneQuery 的情况下 ImportRecords 基于 Connection，
            所以 基于 ExcuteNoneQuery 的业务逻辑需要有相应重试的机制 */
            SqlBulkCopy sqlBC = this.Connection == null
                ? new SqlBulkCopy(this.ConnectionString)
                : new SqlBulkCopy((SqlConnection)this.Connection, SqlBulkCopyOptions.Default, (SqlTransaction)this.Trans);
            // With no open Connection, the bulk copy opens its own connection from the connection
            // string; otherwise it joins the current connection and whatever transaction Trans
            // holds.
            foreach (DataField field in fields)
            {
                sqlBC.ColumnMappings.Add(field.Name, field.Name);
            }
            sqlBC.BatchSize = 5000;
            sqlBC.BulkCopyTimeout = 9999;
            sqlBC.DestinationTableName = tableName;
            sqlBC.WriteToServer(dataReader);
            // Close releases the bulk copy, including the connection it opened itself when it was
            // built from the connection string.
            sqlBC.Close();

            return 1;
        }




        /// <summary>
        /// 批量插入[特殊1]事务
        /// </summary>
        public int ImportRecordsForBatch<T>(IList<T> tList, string tableName, IEnumerable<DataField> fields)
        {
            // A null or empty list returns 1 without opening a transaction or touching the
            // database.
            if (tList == null || tList.Count == 0)
            {
                return 1;
            }

            try
            {
                this.Begin();
                SqlBulkCopy sqlBC = new SqlBulkCopy((SqlConnection)this.Connection, SqlBulkCopyOptions.Default, (SqlTransaction)this.Trans);
                foreach (DataField field in fields)
                {
                    sqlBC.ColumnMappings.Add(field.Name, field.Name);
                }
                sqlBC.BatchSize = 5000;
                sqlBC.BulkCopyTimeout = 9999;
                sqlBC.DestinationTableName = tableName;
                // The whole list is first converted in memory by FillDataTable and held as a
                // DataTable during the copy.
                sqlBC.WriteToServer(this.FillDataTable<T>(tList));

                this.Commit();
            }
            catch (System.Exception ex)
            {
                this.Rollback();
                throw ex;
            }
            return 1;
        }

        /// <summary>
        /// 批量插入[特殊1]无事务
        /// </summary>
        public int ImportRecordsForBatchWithoutTrans<T>(IList<T> tList, String tableName, IEnumerable<DataField> fields)
        {
            // A null or empty list returns 1 without touching the database.
            if (tList == null || tList.Count == 0)
            {
                return 1;
            }

            /* 
            ExcuteNoneQuery 的情况下 ImportRecords 基于 Connection，
            所以 基于 ExcuteNoneQuery 的业务逻辑需要有相应重试的机制 */
            SqlBulkCopy sqlBC = this.Connection == null
                ? new SqlBulkCopy(this.ConnectionString)
                : new SqlBulkCopy((SqlConnection)this.Connection, SqlBulkCopyOptions.Default, (SqlTransaction)this.Trans);
            foreach (DataField field in fields)
            {
                sqlBC.ColumnMappings.Add(field.Name, field.Name);
            }
            sqlBC.BatchSize = 5000;
            sqlBC.BulkCopyTimeout = 9999;
            sqlBC.DestinationTableName = tableName;
            sqlBC.WriteToServer(this.FillDataTable<T>(tList));
            sqlBC.Close();

            return 1;
        }
    }
}

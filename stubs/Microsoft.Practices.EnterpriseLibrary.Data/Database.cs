// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (Enterprise Library data block): the
// members the DAOs call, done over System.Data.Common. Inside an ambient System.Transactions
// transaction every call shares one open connection per (transaction, connection string), closed
// when the transaction completes; outside one, each call opens and closes its own connection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private static readonly Dictionary<Transaction, Dictionary<string, DbConnection>> shared =
            new Dictionary<Transaction, Dictionary<string, DbConnection>>();

        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        protected Database(string connectionString, DbProviderFactory dbProviderFactory)
        {
            if (string.IsNullOrEmpty(connectionString)) throw new ArgumentException("connectionString");
            if (dbProviderFactory == null) throw new ArgumentNullException("dbProviderFactory");
            this.connectionString = connectionString;
            this.factory = dbProviderFactory;
        }

        public string ConnectionString { get { return connectionString; } }

        public DbProviderFactory DbProviderFactory { get { return factory; } }

        public virtual DbConnection CreateConnection()
        {
            DbConnection cn = factory.CreateConnection();
            cn.ConnectionString = connectionString;
            return cn;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return CreateCommand(CommandType.Text, query);
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return CreateCommand(CommandType.StoredProcedure, storedProcedureName);
        }

        private DbCommand CreateCommand(CommandType type, string text)
        {
            DbCommand cmd = factory.CreateCommand();
            cmd.CommandType = type;
            cmd.CommandText = text;
            return cmd;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter p = factory.CreateParameter();
            // Names go to the provider exactly as given; Enterprise Library's SqlDatabase puts an
            // @ before a name that lacks one.
            p.ParameterName = name;
            p.DbType = dbType;
            p.Direction = ParameterDirection.Input;
            p.Value = value ?? DBNull.Value;
            command.Parameters.Add(p);
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType)
        {
            AddInParameter(command, name, dbType, null);
        }

        public virtual IDataReader ExecuteReader(DbCommand command)
        {
            DbConnection cn = GetSharedConnection();
            if (cn != null)
            {
                command.Connection = cn;
                return command.ExecuteReader();
            }
            cn = OpenConnection();
            try
            {
                command.Connection = cn;
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                cn.Dispose();
                throw;
            }
        }

        public virtual IDataReader ExecuteReader(DbCommand command, DbTransaction transaction)
        {
            Join(command, transaction);
            return command.ExecuteReader();
        }

        public virtual int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, c => c.ExecuteNonQuery());
        }

        public virtual int ExecuteNonQuery(DbCommand command, DbTransaction transaction)
        {
            Join(command, transaction);
            return command.ExecuteNonQuery();
        }

        public virtual object ExecuteScalar(DbCommand command)
        {
            return Run(command, c => c.ExecuteScalar());
        }

        public virtual object ExecuteScalar(DbCommand command, DbTransaction transaction)
        {
            Join(command, transaction);
            return command.ExecuteScalar();
        }

        public virtual DataSet ExecuteDataSet(DbCommand command)
        {
            return Run(command, Fill);
        }

        public virtual DataSet ExecuteDataSet(DbCommand command, DbTransaction transaction)
        {
            Join(command, transaction);
            return Fill(command);
        }

        private DataSet Fill(DbCommand command)
        {
            DataSet ds = new DataSet();
            DbDataAdapter adapter = factory.CreateDataAdapter();
            if (adapter != null)
            {
                using (adapter)
                {
                    adapter.SelectCommand = command;
                    adapter.Fill(ds, "Table");
                }
                return ds;
            }
            using (IDataReader reader = command.ExecuteReader())
            {
                DataTable table = new DataTable("Table");
                table.Load(reader);
                ds.Tables.Add(table);
            }
            return ds;
        }

        private static void Join(DbCommand command, DbTransaction transaction)
        {
            command.Connection = transaction.Connection;
            command.Transaction = transaction;
        }

        private T Run<T>(DbCommand command, Func<DbCommand, T> work)
        {
            DbConnection cn = GetSharedConnection();
            if (cn != null)
            {
                command.Connection = cn;
                return work(command);
            }
            using (cn = OpenConnection())
            {
                command.Connection = cn;
                return work(command);
            }
        }

        private DbConnection OpenConnection()
        {
            DbConnection cn = CreateConnection();
            try
            {
                cn.Open();
            }
            catch
            {
                cn.Dispose();
                throw;
            }
            return cn;
        }

        /// <summary>
        /// The connection shared by the ambient transaction for this connection string, opened (and
        /// so enlisted) on first use; null outside a transaction.
        /// </summary>
        private DbConnection GetSharedConnection()
        {
            Transaction current = Transaction.Current;
            if (current == null) return null;
            lock (shared)
            {
                Dictionary<string, DbConnection> byString;
                if (!shared.TryGetValue(current, out byString))
                {
                    byString = new Dictionary<string, DbConnection>();
                    shared.Add(current, byString);
                    current.TransactionCompleted += OnTransactionCompleted;
                }
                DbConnection cn;
                if (!byString.TryGetValue(connectionString, out cn))
                {
                    cn = OpenConnection();
                    byString.Add(connectionString, cn);
                }
                return cn;
            }
        }

        private static void OnTransactionCompleted(object sender, TransactionEventArgs e)
        {
            Dictionary<string, DbConnection> byString;
            lock (shared)
            {
                if (!shared.TryGetValue(e.Transaction, out byString)) return;
                shared.Remove(e.Transaction);
            }
            foreach (DbConnection cn in byString.Values)
            {
                cn.Dispose();
            }
        }
    }

    /// <summary>
    /// A Database for any ADO.NET provider, given its factory.
    /// </summary>
    public class GenericDatabase : Database
    {
        public GenericDatabase(string connectionString, DbProviderFactory dbProviderFactory)
            : base(connectionString, dbProviderFactory)
        {
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    /// <summary>
    /// A Database for SQL Server through System.Data.SqlClient.
    /// </summary>
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString)
            : base(connectionString, SqlClientFactory.Instance)
        {
        }
    }
}

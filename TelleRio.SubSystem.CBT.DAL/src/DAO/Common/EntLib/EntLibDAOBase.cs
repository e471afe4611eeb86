/*
 * Gives Enterprise Library data access objects a shared base: a subclass supplies the Database,
 * and this class keeps the connection string and at most one local transaction on its own
 * connection. Begin opens a new connection from Database and starts a transaction on it. Commit or
 * Rollback ends that transaction and releases both objects through DisposeTransaction, which sets
 * InTransaction back to false. Dispose rolls back any transaction still open and acts only on its
 * first call. ValidateConnection tests connectivity on a separate short-lived connection and
 * leaves the transaction state alone.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Data;
using System.Data.Common;
using System.Transactions;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    public abstract class EntLibDAOBase : IEntLibDAO, IDisposable
    {
        #region Connection / Transaction

        /// <summary>
        /// 数据库连接对象。
        /// </summary>
        private DbConnection cn = null;

        /// <summary>
        /// 数据库事务对象。
        /// </summary>
        private DbTransaction trans = null;

        #endregion

        #region protected Property

        /// <summary>
        /// 获取或设置当前DAO的 Microsoft Enterprise Library 数据库对象。(Required)
        /// </summary>
        protected abstract Database Database { get; }

        private string connectionString;
        /// <summary>
        /// 数据库连接字符串。
        /// </summary>
        protected string ConnectionString
        {
            get { return connectionString; }
            // Private setter: only the constructor assigns the string, so subclasses can read it
            // but not replace it.
            private set { connectionString = value; }
        }

        /// <summary>
        /// 当前正在使用的连接。
        /// </summary>
        protected DbConnection Connection
        {
            get { return cn; }
        }

        /// <summary>
        /// 当前事务对象。
        /// </summary>
        protected DbTransaction Trans
        {
            get { return trans; }
        }

        #endregion

        #region constructors & destructors

        /// <summary>
        /// Only stores the string; no connection is opened until Begin or ValidateConnection asks
        /// Database for one.
        /// </summary>
        public EntLibDAOBase(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Makes Dispose idempotent: after the first call, later calls skip the rollback and
        /// cleanup.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region IWMDAO Members

        public bool InTransaction
        {
            // True only while a local transaction started by Begin is open.
            get { return trans != null; }
        }

        /// <summary>
        /// Any exception from building Database or from creating or opening the probe connection is
        /// swallowed and reported as false; the using block disposes the probe on both paths.
        /// </summary>
        public virtual bool ValidateConnection()
        {
            try
            {
                using (DbConnection mCn = Database.CreateConnection())
                {
                    mCn.Open();
                    mCn.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region IDAO Members

        public void Begin()
        {
            // A second Begin throws rather than overwriting cn and trans, which would lose the
            // first connection while it is still open.
            if (InTransaction)
            {
                throw new InvalidOperationException("Currently, Light does not support parallel transactions. " +
                    "There is already a transaction associated with the current connection. " +
                    "Please use Commit or Rollback methods to end the current transaction.");
            }

            // Each transaction gets its own newly created connection instead of reusing an earlier
            // one.
            cn = Database.CreateConnection();
            cn.Open();
            trans = cn.BeginTransaction();
        }

        public void Commit()
        {
            // With no open transaction this does nothing, so a second Commit, or a Commit after
            // Rollback, is a no-op.
            if (InTransaction)
            {
                trans.Commit();
                // Releasing the transaction and connection here resets InTransaction, so Begin can
                // be called again.
                DisposeTransaction();
            }
        }

        public void Rollback()
        {
            if (InTransaction)
            {
                trans.Rollback();
                DisposeTransaction();
            }
        }

        #endregion

        #region IDisposable Members

        public virtual void Dispose()
        {
            if (!this.disposed)
            {
                // Work left uncommitted when the object is disposed is rolled back, not committed.
                if (InTransaction)
                {
                    Rollback();
                }
                this.cn = null;
                GC.SuppressFinalize(this);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Forwards to the public Dispose only when disposing is true; with false it does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Dispose();
            }
        }

        #endregion

        #region Auxiliary Method

        private void DisposeTransaction()
        {
            if (InTransaction)
            {
                // The connection is closed before the transaction and connection are disposed, and
                // both fields are nulled so InTransaction reads false afterwards.
                if (cn.State != ConnectionState.Closed)
                {
                    cn.Close();
                }
                trans.Dispose();
                trans = null;
                cn.Dispose();
                cn = null;
            }
        }

        #endregion
    }
}

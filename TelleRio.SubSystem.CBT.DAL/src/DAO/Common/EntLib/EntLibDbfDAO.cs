/*
 * Lets DAOs reach one dBase table file through Enterprise Library, with each driver subclass
 * supplying the provider factory and the connection string. The base keeps the file path and
 * derives the table name from it. It builds one GenericDatabase from the connection string and the
 * subclass's factory on the first access to Database. The OLE DB and ODBC subclasses format their
 * connection strings from the file path with the matching ADO.NET dBase database helper.
 */
using System.Data.Common;
using System.IO;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONet.Dbf;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    /// <summary>
    /// 基于EntLib的dBase表文件(.dbf)DAO基类：一个DAO对应一个表文件，
    /// 连接的是表文件所在的目录，表名为不带扩展名的文件名
    /// </summary>
    public abstract class EntLibDbfDAO : EntLibDAOBase
    {
        /// <summary>
        /// Cached database object. It stays null until the Database getter first runs and is then
        /// reused for every later call on this DAO.
        /// </summary>
        private Database db;

        protected EntLibDbfDAO(string tableFilePath, string connectionString)
            : base(connectionString)
        {
            this.TableFilePath = tableFilePath;
        }

        public virtual string TableFilePath { get; protected set; }

        public virtual string TableName
        {
            // Strips the directory and the extension. For example, a path ending in STUDENTS.DBF
            // gives the table name STUDENTS.
            get { return Path.GetFileNameWithoutExtension(TableFilePath); }
        }

        protected abstract DbProviderFactory ProviderFactory { get; }

        protected override Database Database
        {
            // ProviderFactory is read only here, on the first access, so anything it returns
            // afterwards has no effect on the cached instance.
            get { return db ?? (db = new GenericDatabase(ConnectionString, ProviderFactory)); }
        }

        protected DbCommand GetSqlStringCommand(Database database, string commandText)
        {
            return database.GetSqlStringCommand(commandText);
        }
    }

    /// <summary>
    /// 经OLE DB(Jet dBase 5.0)访问dBase表文件的DAO基类
    /// </summary>
    public class EntLibOleDbDbfDAO : EntLibDbfDAO
    {
        public EntLibOleDbDbfDAO(string tableFilePath)
            : base(tableFilePath, ADONetOleDbDbfDatabase.FormatConnectionString(tableFilePath))
        {
        }

        protected override DbProviderFactory ProviderFactory
        {
            get { return System.Data.OleDb.OleDbFactory.Instance; }
        }
    }

    /// <summary>
    /// 经ODBC(Microsoft dBASE Driver)访问dBase表文件的DAO基类
    /// </summary>
    public class EntLibOdbcDbfDAO : EntLibDbfDAO
    {
        public EntLibOdbcDbfDAO(string tableFilePath)
            : base(tableFilePath, ADONetOdbcDbfDatabase.FormatConnectionString(tableFilePath))
        {
        }

        protected override DbProviderFactory ProviderFactory
        {
            get { return System.Data.Odbc.OdbcFactory.Instance; }
        }
    }
}

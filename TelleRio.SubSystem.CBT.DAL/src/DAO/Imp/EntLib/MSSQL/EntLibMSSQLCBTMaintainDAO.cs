/*
 * Runs SQL Server maintenance for CBT databases through plain SqlConnection and SqlCommand on the
 * inherited ConnectionString: backup, restore and drop, plus lookups of the backup and data
 * directories. Each operation builds one T-SQL batch as text. Names pass through QuoteIdentifier
 * or EscapeLiteral before concatenation, and the batch goes to ExecuteNonQueryWithCommandText or
 * ExecuteScalarWithCommandText, which open a fresh connection per call. Backup falls back to the
 * server's registry backup directory and a default file-name formatter when no path or formatter
 * is given. Restore puts the new data and log files in the directory that holds master's files,
 * and no state is kept between calls.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.SqlClient;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// CBT项目视图维护接口的EntLib实现
    /// 
    /// 这个类必须使用SqlConnection和SqlCommand，注意避免使用EntLib的扩展操作，如Database.CreateConnection()可能引发异常
    /// @Deprecated
    /// </summary>
    public class EntLibMSSQLCBTMaintainDAO : EntLibMSSQLDAO, ICBTMaintainDAO
    {
        #region Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLCBTMaintainDAO(string connectionString)
            : base(connectionString)
        {
            ;
        }

        /// <summary>
        /// 获取数据库文件文件所在目录
        /// 
        /// CBT系统的数据库文件统一采用某种格式的名称，置于同一目录下
        /// @WARNING
        /// 为了保证数据连接安全，连接字符串基于sa用户名
        /// </summary>
        /// <returns></returns>
        protected string GetDBDataDirPath()
        {
            // sysdatabases has one row per database, with its name and the path of its primary
            // file in the filename column.
            string commandText = "SELECT * FROM Master..SysDatabases";
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                SqlDataAdapter adapter = new SqlDataAdapter(commandText, conn);

                conn.Open();
                DataTable dataTable = new DataTable();
                adapter.Fill(dataTable);
                conn.Close();

                // Single throws unless exactly one row is named master, and ToLower makes that
                // match ignore case; a master filename of C:\Data\master.mdf yields C:\Data.
                return System.IO.Path.GetDirectoryName(dataTable.AsEnumerable().Single(x => x.Field<string>("name").ToLower() == "master").Field<string>("filename"));
            }
        }

        protected ICBTDBFileNameFormatter GetDefaultDBFileNameFormatter()
        {
            return new STDCBTDBFileNameFormatter();
        }

        /// <summary>
        /// Uses the default formatter when none is passed, and returns only a file name, not a full
        /// path.
        /// </summary>
        protected string FormatDefaultDBBackupFileName(string dbName, ICBTDBFileNameFormatter dbFileNameFormatter = null)
        {
            if (dbFileNameFormatter == null)
            {
                dbFileNameFormatter = GetDefaultDBFileNameFormatter();
            }
            return dbFileNameFormatter.FormatDBFileName(dbName);
        }

        protected void ExecuteNonQueryWithCommandText(string commandText)
        {
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = commandText;
                // Raising the timeout from SqlCommand's 30-second default keeps long backups and
                // restores from being cut off; the using block closes the connection when the
                // method leaves.
                cmd.CommandTimeout = int.MaxValue;

                cmd.ExecuteNonQuery();
            }
        }

        protected object ExecuteScalarWithCommandText(string commandText)
        {
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                conn.Open();

                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = commandText;
                cmd.CommandTimeout = int.MaxValue;

                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 将名称转为带方括号的安全标识符
        /// </summary>
        protected static string QuoteIdentifier(string name)
        {
            // Doubling each closing bracket keeps the whole name inside one bracketed identifier,
            // so a]b becomes [a]]b]. A null name returns null, which the callers' string
            // concatenation renders as nothing.
            return name == null ? null : "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 转义字符串常量中的单引号
        /// </summary>
        protected static string EscapeLiteral(string value)
        {
            // Doubling each single quote keeps the value inside one T-SQL string literal, so it's
            // becomes it''s.
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion


        #region ICBTMaintainDAO 成员

        /// <summary>
        /// 获取默认的数据库备份存储路径
        /// </summary>
        /// <returns></returns>
        public string GetDefaultDBBackupDirPath()
        {
            // xp_instance_regread reads the instance's BackupDirectory registry value into
            // @Result, with NO_OUTPUT suppressing its own result set, so the final select returns
            // the path as the only scalar.
            string commandText = "DECLARE @Result NVARCHAR(4000);" +
            "EXEC [master].[dbo].xp_instance_regread N'HKEY_LOCAL_MACHINE', N'Software\\Microsoft\\MSSQLServer\\MSSQLServer'," +
            "N'BackupDirectory', @Result OUTPUT, 'NO_OUTPUT';" +
            "select @Result";
            object resultScalar = ExecuteScalarWithCommandText(commandText);
            // Convert.ToString turns a null or DBNull result into an empty string, so a missing
            // registry value yields an empty path rather than null.
            return Convert.ToString(resultScalar);
        }

        /// <summary>
        /// 获取连接数据库名称
        /// 
        /// @WARNING
        /// 为了保证数据连接安全，连接字符串基于sa用户名
        /// </summary>
        /// <returns></returns>
        public string GetConnectionDBName()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(this.ConnectionString);
            // Parses the connection string locally without opening a connection; InitialCatalog is
            // empty when the string names no database.
            return builder.InitialCatalog;
        }

        /// <summary>
        /// 备份数据库
        /// 
        /// @存在BUG*：数据库存在2008用户登陆数据库后，不能直接通过复制的形式备份数据库，需要sql语句以备份文件（.bak）方式备份
        /// 也存在此问题，使用Database.CreateConnection()可能引发
        /// </summary>
        /// <param name="dbName">待备份数据库名称</param>
        /// <param name="destDirPath">备份数据库存储目录路径</param>
        /// <param name="dbFileNameFormatter">备份数据库存储文件名称格式化器</param>
        public void BackupDB(string dbName, string destDirPath, ICBTDBFileNameFormatter dbFileNameFormatter)
        {
            // A null, empty or whitespace directory falls back to the registry backup directory,
            // and a null formatter falls back to STDCBTDBFileNameFormatter.
            if (string.IsNullOrWhiteSpace(destDirPath))
            {
                destDirPath = GetDefaultDBBackupDirPath();
            }

            if (dbFileNameFormatter == null)
            {
                dbFileNameFormatter = GetDefaultDBFileNameFormatter();
            }
            // With destDirPath D:\Bak and a formatter returning exam.bak, the path is
            // D:\Bak\exam.bak, which the two-argument overload receives as a complete file path.
            string destFilePath = System.IO.Path.Combine(destDirPath, dbFileNameFormatter.FormatDBFileName(dbName));

            BackupDB(dbName, destFilePath);
        }

        /// <summary>
        /// 备份数据库
        /// 
        /// @存在BUG*：数据库存在2008用户登陆数据库后，不能直接通过复制的形式备份数据库，需要sql语句以备份文件（.bak）方式备份
        /// 也存在此问题，使用Database.CreateConnection()可能引发异常
        /// </summary>
        /// <param name="dbName">待备份数据库名称</param>
        /// <param name="destFilePath">备份数据库文件名称路径</param>
        public void BackupDB(string dbName, string destFilePath)
        {
            string safeDbName = QuoteIdentifier(dbName);
            // Only a null destFilePath triggers the default path, made of the registry backup
            // directory plus the default formatter's name; an empty string passes through
            // unchanged. Either way the path is escaped before it goes into the disk literal.
            string safeDestFilePath = EscapeLiteral(destFilePath == null ? System.IO.Path.Combine(GetDefaultDBBackupDirPath(), FormatDefaultDBBackupFileName(dbName, GetDefaultDBFileNameFormatter())) : destFilePath);

            // For dbName exam and path D:\Bak\exam.bak the batch reads BACKUP DATABASE [exam] to
            // disk='D:\Bak\exam.bak'.
            string commandText = "BACKUP DATABASE " + safeDbName + " to disk='" + safeDestFilePath + "'";

            ExecuteNonQueryWithCommandText(commandText);
        }

        /// <summary>
        /// 还原数据库
        /// 
        /// @存在BUG*：在同一台服务器中备份出来的库，要还原到该台服务器里面时，会出现“还原失败”的问题
        /// </summary>
        /// <param name="destDbName">目标数据库名称</param>
        /// <param name="srcDbName">源数据库名称</param>
        /// <param name="srcFilePath">待还原备份数据库文件名称路径</param>
        public void RestoreDB(string destDbName, string srcDbName, string srcFilePath)
        {
            string safeDestDbName = QuoteIdentifier(destDbName);
            // The data directory comes from the location of master's own file, so restored files
            // land beside the system databases.
            string dBDataDirPath = GetDBDataDirPath();
            string safeSrcFilePath = EscapeLiteral(srcFilePath);
            string safeSrcDbName = EscapeLiteral(srcDbName);
            // destDbName forms the base of the file names without brackets; with destDbName examB
            // and data directory C:\Data, the files become C:\Data\examB.mdf and
            // C:\Data\examB_Log.ldf.
            string safeDestDataFilePath = EscapeLiteral(System.IO.Path.Combine(dBDataDirPath, destDbName));

            // The MOVE clauses need the backup's logical files to be named srcDbName and
            // srcDbName_Log, or SQL Server rejects the restore. ExecuteNonQuery discards the
            // result set of the leading RESTORE FILELISTONLY.
            string commandText = "RESTORE FILELISTONLY FROM DISK = '" + safeSrcFilePath + "';" +
            "RESTORE DATABASE " + safeDestDbName + " from disk='" + safeSrcFilePath + "' WITH " +
            "MOVE '" + safeSrcDbName + "' TO '" + safeDestDataFilePath + ".mdf'," +
            "MOVE '" + safeSrcDbName + "_Log' TO '" + safeDestDataFilePath + "_Log.ldf'";

            ExecuteNonQueryWithCommandText(commandText);
        }

        /// <summary>
        /// 删除数据库
        /// </summary>
        /// <param name="dbName">待删除数据库名称</param>
        public void DeleteDB(string dbName)
        {
            string safeDbName = QuoteIdentifier(dbName);
            // SQL Server refuses to drop a database that is in use, so the connection string must
            // not point at the database being dropped.
            string commandText = "DROP DATABASE " + safeDbName;
            ExecuteNonQueryWithCommandText(commandText);
        }

        #endregion
    }
}

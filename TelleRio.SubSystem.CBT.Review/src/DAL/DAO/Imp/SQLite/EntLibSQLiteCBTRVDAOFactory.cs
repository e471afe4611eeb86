/*
 * Provides SQLite data access for the review question bank. The factory keeps a connection string
 * and hands out DAO objects. The DAO reuses all the SQL of the SQL Server DAO but overrides
 * Database, so that base code runs against an SQLite database built from the same connection
 * string.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.MSSQL;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Inf;

namespace TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.SQLite
{
    /// <summary>
    /// 复核题库数据访问工厂(EntLib + SQLite 实现)
    /// </summary>
    public class EntLibSQLiteCBTRVDAOFactory : ICBTRVDAOFactory
    {
        private string connectionString;
        public EntLibSQLiteCBTRVDAOFactory(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public static EntLibSQLiteCBTRVDAOFactory MakeFromFilePath(string filePath)
        {
            // The file path is the only input; the second argument is passed as null.
            return new EntLibSQLiteCBTRVDAOFactory(NSQLiteDatabase.FormatConnectionString(filePath, null));
        }

        public ICBTRVQBDAO GetCBTRVQBDAO()
        {
            // Each call returns a new DAO, so each DAO creates and caches its own Database object.
            return new EntLibSQLiteCBTRVQBDAO(this.connectionString);
        }
    }

    /// <summary>
    /// 复核题库数据访问(SQLite)：SQL 与 SQL Server 实现相同，只换数据库
    /// </summary>
    public class EntLibSQLiteCBTRVQBDAO : EntLibMSSQLCBTRVQBDAO
    {
        private Database db;

        public EntLibSQLiteCBTRVQBDAO(string connectionString)
            : base(connectionString)
        {
        }

        protected override Database Database
        {
            get
            {
                // The database is created on first access and reused by later calls on this DAO.
                if (db == null)
                {
                    db = EntLibDatabaseGenerator.CreateDatabase(ConnectionString, EntLibDatabaseProvider.SQLite);
                }
                return db;
            }
        }
    }
}

/*
 * Builds an Enterprise Library Database from a connection string and an EntLibDatabaseProvider
 * value. Every case yields a GenericDatabase; only the ADO.NET provider factory behind it differs.
 * Most providers are looked up by invariant name through DbProviderFactories, while SQLite uses
 * System.Data.SQLite's factory instance directly after its connection helper class has been
 * initialized.
 */
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib
{
    /// <summary>
    /// EntLib数据工厂类
    /// </summary>
    public class EntLibDatabaseGenerator
    {
        /// <summary>
        /// 根据指定的数据提供程序创建Database类
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public static Database CreateDatabase(string connectionString, EntLibDatabaseProvider provider)
        {
            Database database = null;

            // Any value without its own case falls through to System.Data.SqlClient.
            switch (provider)
            {
                case EntLibDatabaseProvider.OleDb:
                    database = GetDatabase(connectionString, "System.Data.OleDb");
                    break;
                case EntLibDatabaseProvider.Odbc:
                    database = GetDatabase(connectionString, "System.Data.Odbc");
                    break;
                case EntLibDatabaseProvider.Oracle:
                    database = GetDatabase(connectionString, "System.Data.OracleClient");
                    break;
                case EntLibDatabaseProvider.SQLite:
                    database = GetSQLiteDatabase(connectionString, "System.Data.SQLite");
                    break;
                default:
                    database = GetDatabase(connectionString, "System.Data.SqlClient");
                    break;
            }

            return database;
        }

        /// <summary>
        /// DbProviderFactories.GetFactory throws when the invariant name is not registered in
        /// configuration, so an unregistered provider fails here, when the Database is created.
        /// </summary>
        private static Database GetDatabase(string connectionString, string dbProviderFactoryString)
        {
            return new GenericDatabase(connectionString,
                DbProviderFactories.GetFactory(dbProviderFactoryString));
        }

        private static Database GetSQLiteDatabase(string connectionString, string dbProviderFactoryString)
        {
            // NSQLiteDatabase gives the SQLite connections their functions (getdate) before any opens.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NSQLite.NSQLiteDatabase).TypeHandle);
            // The factory instance is used directly, so SQLite needs no DbProviderFactories
            // registration.
            return new GenericDatabase(connectionString,
                System.Data.SQLite.SQLiteFactory.Instance);
        }

    }
}

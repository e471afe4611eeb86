/*
 * Builds each test's database file in a fixed order. It copies the embedded CBT template, runs the
 * SQL script embedded beside WELSAVIO_BMK, then has WELSAVIOCBTEmbeddedResource add its tables.
 * Only then is the DAO factory created over the same file. Execute and Scalar each open and close
 * their own connection to run one statement.
 */
using System;
using System.Data.SQLite;
using System.IO;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Resource;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Resource;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Tests
{
    /// <summary>
    /// A fresh SQLite store holding the TR tables (003), the registration list (010) and the WELSAVIO
    /// CBT tables (032), deleted on Dispose.
    /// </summary>
    public sealed class Store : IDisposable
    {
        /// <summary>
        /// A fresh GUID in the name keeps concurrent stores apart. The file stays in the temp
        /// folder until Dispose.
        /// </summary>
        public readonly string FilePath = Path.Combine(Path.GetTempPath(), "welsavio_" + Guid.NewGuid().ToString("N") + ".db");
        public readonly INCRECBTDAOFactory Factory;

        public Store()
        {
            // The template must be on disk before the script and table creation below, because
            // both work on this file.
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(FilePath))
            {
                template.CopyTo(file);
            }
            // GetManifestResourceStream returns null for an unknown name, so a wrong name surfaces
            // when the StreamReader is built from that null.
            using (Stream stream = typeof(WELSAVIO_BMK).Assembly.GetManifestResourceStream("TALVEVEX.WELSAVIO.DC.EMS_CBT.Resource.SQLite.WELSAVIO_BMK_TABLES.sql"))
            using (StreamReader reader = new StreamReader(stream))
            {
                Execute(reader.ReadToEnd());
            }
            WELSAVIOCBTEmbeddedResource.CreateSQLiteTables(FilePath);
            // The factory is created last, so the DAOs only ever see a fully built schema.
            Factory = new EntLibSQLiteNCRECBTDAOFactory(NSQLiteDatabase.FormatConnectionString(FilePath));
        }

        public int Execute(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection(NSQLiteDatabase.FormatConnectionString(FilePath)))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                // Returns the row count that ExecuteNonQuery reports for the statement.
                return command.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql)
        {
            using (SQLiteConnection connection = new SQLiteConnection(NSQLiteDatabase.FormatConnectionString(FilePath)))
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            File.Delete(FilePath);
        }
    }
}

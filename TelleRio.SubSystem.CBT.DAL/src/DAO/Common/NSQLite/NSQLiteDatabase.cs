using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite
{
    /// <summary>
    /// Static helpers only. The private constructor blocks instantiation.
    /// </summary>
    public class NSQLiteDatabase
    {
        /// <summary>
        /// Some SQLite statements keep SQL Server's getdate(), so every SQLite connection gets it as a
        /// function. SQLite binds the registered functions as a connection opens, so they are
        /// registered once, before this class's helpers (or an EntLib SQLite database) open any.
        /// </summary>
        static NSQLiteDatabase()
        {
            SQLiteFunction.RegisterFunction(typeof(GetDateFunction));
        }

        [SQLiteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
        private class GetDateFunction : SQLiteFunction
        {
            public override object Invoke(object[] args)
            {
                return System.DateTime.Now;
            }
        }

        public static void CreateFile(string databaseFilePath)
        {
            SQLiteConnection.CreateFile(databaseFilePath);
        }

        /// <summary>
        /// A null, empty or whitespace password leaves Password unset, giving an unencrypted
        /// connection string.
        /// </summary>
        public static string FormatConnectionString(string filePath, string password = null)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();

            builder.DataSource = filePath;
            if (!string.IsNullOrWhiteSpace(password))
                builder.Password = password;

            return builder.ToString();
        }

        /// <summary>
        /// Runs a script of statements (for example an embedded CREATE TABLE script) on the file.
        /// </summary>
        public static void ExecuteScript(string filePath, string script, string password = null)
        {
            using (SQLiteConnection connection = new SQLiteConnection(FormatConnectionString(filePath, password)))
            using (SQLiteCommand command = new SQLiteCommand(script, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Opens the file with no password, so the file must not already be encrypted.
        /// </summary>
        public static void ChangePassword(string filePath, string password = null)
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection(FormatConnectionString(filePath)))
            {
                dbConnection.Open();
                dbConnection.ChangePassword(password);
                dbConnection.Close();
            }
        }

        private NSQLiteDatabase()
        {
        }
    }
}

using System.Data.SQLite;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite
{
    /// <summary>
    /// Static helpers only. The private constructor blocks instantiation.
    /// </summary>
    public class NSQLiteDatabase
    {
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
        /// Opens the file with no password, so the file must not already be encrypted.
        /// </summary>
        public static void ChangePassword(string filePath, string password = null)
        {
            SQLiteConnection dbConnection = new SQLiteConnection(FormatConnectionString(filePath));
            dbConnection.Open();
            dbConnection.ChangePassword(password);
            dbConnection.Close();
        }

        private NSQLiteDatabase()
        {
        }
    }
}

/*
 * Copies or drops a SQL Server database by sending one T-SQL batch through the Enterprise Library
 * Database object. A copy backs up the source to a .bak file in the context's backup directory. It
 * then restores that file under the new name, with the data and log files moved into the context's
 * data directory. Names are bracket-quoted and paths single-quoted before they are spliced into
 * the command text.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System;
using System.Linq;
using System.Data.Common;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRECBMCommandExecuteDAO : EntLibMSSQLDAO, INCRECBMCommandExecuteDAO
    {
        public EntLibMSSQLNCRECBMCommandExecuteDAO(String connectionString)
            : base(connectionString)
        {
        }
        
        protected String GetDBDataDirPath()
        {
            return EntLibMSSQLContext._DBDataDirPath;
        }

        protected String GetDBBackupDirPath()
        {
            return EntLibMSSQLContext._DBBackupDirPath;
        }

        private static String QuoteName(String name)
        {
            // Wraps a name in brackets and doubles any closing bracket, so a]b becomes [a]]b];
            // null gives [].
            return "[" + (name ?? String.Empty).Replace("]", "]]") + "]";
        }

        private static String QuoteString(String value)
        {
            // Builds a string literal and doubles embedded quotes, so O'Neil becomes 'O''Neil';
            // null gives ''.
            return "'" + (value ?? String.Empty).Replace("'", "''") + "'";
        }

        public void Copy(string srcName, string destName)
        {
            String sn = srcName;
            String tn = destName;
            String dataDirPath = GetDBDataDirPath();
            String backupDirPath = GetDBBackupDirPath();
            String bakFilename = System.IO.Path.Combine(backupDirPath, sn + ".bak");
            // The restore expects the source's logical files to be named exactly as the database
            // and as the database name plus _Log. For source A and target B, it backs up to A.bak
            // in the backup directory and restores to B.mdf and B_Log.ldf in the data directory.
            // WITH INIT overwrites any earlier backup held in that file.
            String commandText = "BACKUP DATABASE " + QuoteName(sn)
                + " to disk=" + QuoteString(bakFilename) + " WITH INIT"
                + " RESTORE FILELISTONLY FROM DISK = " + QuoteString(bakFilename)
                + " RESTORE DATABASE " + QuoteName(tn)
                + " from disk=" + QuoteString(bakFilename)
                + " WITH MOVE " + QuoteString(sn)
                + " TO " + QuoteString(System.IO.Path.Combine(dataDirPath, tn) + ".mdf") + ","
                + "MOVE " + QuoteString(sn + "_Log")
                + " TO " + QuoteString(System.IO.Path.Combine(dataDirPath, tn) + "_Log.ldf");
            DbCommand command = GetSqlStringCommand(Database, commandText);
            Database.ExecuteNonQuery(command);
        }

        public void Delete(string srcName)
        { 
            String sn = srcName;
            // Only the name is quoted; the whole database is dropped in one statement.
            String commandText = "DROP DATABASE " + QuoteName(sn);
            DbCommand command = GetSqlStringCommand(Database, commandText);
            Database.ExecuteNonQuery(command);            
        }
    }
}

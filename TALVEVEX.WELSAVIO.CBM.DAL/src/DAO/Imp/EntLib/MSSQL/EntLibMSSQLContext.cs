/*
 * Hard-coded absolute paths to the SQL Server data and backup folders, held in public static
 * fields that are not readonly and so can be reassigned at run time.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLContext
    {
        public static String _DBDataDirPath = "d:\\Program Files\\Microsoft SQL Server\\MSSQL10_50.MSSQLSERVER\\MSSQL\\DATA";
        public static String _DBBackupDirPath = "d:\\Program Files\\Microsoft SQL Server\\MSSQL10_50.MSSQLSERVER\\MSSQL\\Backup";
    }
}

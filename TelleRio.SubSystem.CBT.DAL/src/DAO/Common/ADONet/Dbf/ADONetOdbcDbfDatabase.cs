/*
 * Supplies the ODBC connection string for opening a dBASE .dbf file through the Microsoft dBASE
 * driver; the private constructor leaves the static method as the only entry point.
 */
using System;
using System.Data.Odbc;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONet.Dbf
{
    public class ADONetOdbcDbfDatabase
    {
        private const String CONN_STR_PATTERN = "Driver={Microsoft dBASE Driver (*.dbf)};SourceType=DBF;Data Source={0};Exclusive=No;NULL=NO;Collate=Machine;BACKGROUNDFETCH=NO;DELETED=NO;";

        /// <summary>
        /// filePath becomes the Data Source value exactly as given, and Exclusive=No opens the
        /// source in shared mode.
        /// </summary>
        public static String FormatConnectionString(String filePath)
        {
            return "Driver={Microsoft dBASE Driver (*.dbf)};SourceType=DBF;Data Source=" + filePath + ";Exclusive=No;NULL=NO;Collate=Machine;BACKGROUNDFETCH=NO;DELETED=NO;";
        }

        #region *****construct*****
        private ADONetOdbcDbfDatabase()
        {

        }
        #endregion
    }
}

/*
 * Builds an OLE DB connection string for the Jet dBASE driver from the path of a single file,
 * using that file's folder as the Data Source; the class cannot be instantiated.
 */
using System;
using System.Data.Common;
using TelleRio.SubSystem.CBT.Exception;
using System.IO;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Common.ADONet.Dbf
{
    public class ADONetOleDbDbfDatabase
    {
        private const string CONN_STR_PATTERN = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=dbase 5.0;Persist Security Info=True";

        public static string FormatConnectionString(String filePath)
        {
            // Only the folder part of filePath is inserted, so "data\scores.dbf" becomes Data
            // Source=data and the file name is dropped.
            return String.Format(
                CONN_STR_PATTERN, Path.GetDirectoryName(filePath)
            );
        }

        private ADONetOleDbDbfDatabase()
        {
        }
    }
}

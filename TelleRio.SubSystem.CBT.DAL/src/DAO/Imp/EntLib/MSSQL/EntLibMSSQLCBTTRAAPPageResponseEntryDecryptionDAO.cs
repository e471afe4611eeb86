/*
 * Copies rows from a data reader into CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_DECRYPTION, using the field
 * list of TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES for both the command and the reader. One method
 * inserts row by row, building a new parameterised command for each row read. The other passes the
 * same table name and fields to the inherited ImportRecordsForBatch. Both return a count of added
 * rows, and the reader must expose a column for every field name.
 */
using System;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Exception;
using System.Data.Common;
using System.Transactions;
using TelleRio.SubSystem.CBT.DAL.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRAAPPageResponseEntryDecryptionDAO : EntLibMSSQLDAO, ICBTTRAAPPageResponseEntryDecryptionDAO, ICBTRecordImport
    {
         #region 构造方法 
        public EntLibMSSQLCBTTRAAPPageResponseEntryDecryptionDAO(String connectionString)
            : base(connectionString) {
        }
        #endregion
        #region 批量导入CBT结果数据
        public int ImportPageResponseEntryDecryptionRecords(IDataReader dataReader)
        {            
            var dataFields = TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES.GetFields();
            // The insert text is built once outside the loop; each row only supplies fresh
            // parameter values.
            String sql = SQLHelper.FormatImportCommandText("CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_DECRYPTION", DataField.GetFieldNames(dataFields));
            int addingRowCount = 0;
            while (dataReader.Read())
            {
                // The using block disposes each row's command before the next row is read.
                using (DbCommand dbCommand = GetSqlStringCommand(Database, sql))
                {
                    //构造插入数据的SQL语句
                    foreach (var field in dataFields)
                    {
                        // Values are read from the reader by field name, and each parameter's
                        // DbType comes from the field definition.
                        Database.AddInParameter(dbCommand, SQLHelper.FormatParamName(field.Name), field.DbType, dataReader[field.Name]);
                    }
                    // This adds the affected-row count reported by the database, not the number of
                    // rows read.
                    addingRowCount += Database.ExecuteNonQuery(dbCommand);
                }

                // Writes a timestamped progress line to the debug output whenever the running
                // count is a multiple of 1000, for example at 1000 and 2000.
                if (addingRowCount % 1000 == 0)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("{1} 已导入数据:{0}", addingRowCount, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")));
                }
            }
            return addingRowCount;            
        }    
        #endregion

        public int ImportPageResponseEntryDecryptionRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table and field list as the row-by-row import; the inherited helper
            // does the actual inserting.
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_DECRYPTION", TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES.GetFields());
        }
    }
}

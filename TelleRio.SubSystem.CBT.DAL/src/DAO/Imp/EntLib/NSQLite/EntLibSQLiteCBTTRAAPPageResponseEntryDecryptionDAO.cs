/*
 * Copies rows from an open data reader into the SQLite table CBT_TR_AAP_PAGE_RESP_ENTRS_DECR. The
 * column list of TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES is used both for the command text and for
 * its parameters. One method runs one command per source row and sums the returned counts. The
 * other passes the same table and fields to the base-class ImportRecordsForBatch. The reader is
 * advanced here but not disposed, so its owner stays with the caller.
 */
using System;


using System.Data;
using System.Data.Common;
using System.Diagnostics;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRAAPPageResponseEntryDecryptionDAO : EntLibSQLiteDAO
        , ICBTTRAAPPageResponseEntryDecryptionDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRAAPPageResponseEntryDecryptionDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTTRAAPPageResponseEntryDecryptionDAO 成员

        /// <summary>
        /// 导入
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public int ImportPageResponseEntryDecryptionRecords(IDataReader dataReader)
        {
            var fields = TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES.GetFields();

            string cmd = SQLHelper.FormatImportCommandText("CBT_TR_AAP_PAGE_RESP_ENTRS_DECR", DataField.GetFieldNames(fields));

            int count = 0;

            while(dataReader.Read())
            {
                count += this.ExecuteNonQueryBySql(cmd, delegate(DbCommand command)
                {
                    foreach (var f in fields)
                    {
                        // Values are read from the reader by field name, so the source must expose
                        // a column for every field; each command gets fresh parameters for the
                        // current row.
                        this.Database.AddInParameter(command, SQLHelper.FormatParamName(f.Name), f.DbType, dataReader[f.Name]);
                    }
                });

                // Progress goes to debug output whenever the running total is a multiple of 1000,
                // for example after 1000 and again after 2000 affected rows.
                if (count % 1000 == 0)
                {
                    Debug.WriteLine(string.Format("{1} 已导入数据:{0}", count, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff")));
                }
            }

            return count;
        }

        public int ImportPageResponseEntryDecryptionRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader,
                 "CBT_TR_AAP_PAGE_RESP_ENTRS_DECR",
                TABLE_CBT_TR_AAP_PAGE_RESPONSE_ENTRIES.GetFields());
        }
        #endregion
    }
}

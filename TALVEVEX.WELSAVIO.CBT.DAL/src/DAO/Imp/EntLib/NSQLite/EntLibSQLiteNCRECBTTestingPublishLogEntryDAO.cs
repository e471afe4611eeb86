/*
 * Writes and reads publish log entries for a testing in an SQLite table through the inherited
 * EntLib helpers. The insert binds five values as string parameters and lets SQLite stamp the
 * creation time. The load returns every entry of one testing, oldest first, by handing the reader
 * to the entity's MakeAllFromDataReader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteNCRECBTTestingPublishLogEntryDAO : EntLibSQLiteDAO, INCRECBTTestingPublishLogEntryDAO
    {
        #region 构造
        public EntLibSQLiteNCRECBTTestingPublishLogEntryDAO(string connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region INCRECBTTestingPublishLogEntryDAO 成员

        public int InsertTestingPublishLogEntry(WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY entity)
        {
            // CREATE_TIME is filled in by datetime('now', 'localtime') on the database side, so no
            // entity value is used for it; the text has seconds resolution.
            string sql = @"insert into WELSAVIO_CBT_TT_PUBL_LOG_ENTS(SID,TESTING,CREATE_TIME,NAME,HASHCODE,REPORT) values(@SID,@TESTING,datetime('now', 'localtime'),@NAME,@HASHCODE,@REPORT)";

            return this.ExecuteNonQueryBySql(sql, command =>
            {
                // Each parameter name matches an @ placeholder in the SQL; renaming one without
                // the other breaks the binding.
                this.Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                this.Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                this.Database.AddInParameter(command, "HASHCODE", DbType.String, entity.HASHCODE);
                this.Database.AddInParameter(command, "REPORT", DbType.String, entity.REPORT);
            }, null);
        }

        public List<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY> LoadTestingPublishLogEntriesByTesting(string testing)
        {
            // The time text has a fixed layout, so ascending text order is time order; entries
            // made within the same second have no defined order among themselves.
            string sql = @"select * from WELSAVIO_CBT_TT_PUBL_LOG_ENTS where TESTING=@TESTING order by CREATE_TIME asc";

            // The list is built completely inside the using block, so every row is read before the
            // reader is disposed.
            using (IDataReader reader = this.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                return WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY.MakeAllFromDataReader(reader);
            }
        }
        #endregion
    }
}

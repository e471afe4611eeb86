/*
 * Stores and lists recycle log entries for a testing in the WELSAVIO_CBT_TT_RECY_LOG_ENTS table
 * over the same EntLib SQLite base. The insert lets SQLite stamp CREATE_TIME with the local time.
 * The query returns one testing's entries oldest-first, built through the entity's
 * MakeAllFromDataReader.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Each entry links to its testing through the TESTING column, which holds a testing SID.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingRecycleLogEntryDAO : EntLibSQLiteDAO, INCRECBTTestingRecycleLogEntryDAO
    {
        #region Constructor

        public EntLibSQLiteNCRECBTTestingRecycleLogEntryDAO(string connectionString) : base(connectionString) { }

        #endregion


        #region Insert

        public int InsertTestingRecycleLogEntry(WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY entity)
        {
            // Like the testing insert, CREATE_TIME comes from SQLite's local clock, not from the
            // entity, so any CREATE_TIME set on the entity is ignored.
            string sqlstr = "insert into WELSAVIO_CBT_TT_RECY_LOG_ENTS(SID,TESTING,CREATE_TIME,DATA_NAME,HASHCODE,REPORT) values(@SID,@TESTING,datetime('now', 'localtime'),@DATA_NAME,@HASHCODE,@REPORT)";
            return ExecuteNonQueryBySql(sqlstr, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                Database.AddInParameter(command, "DATA_NAME", DbType.String, entity.DATA_NAME);
                Database.AddInParameter(command, "HASHCODE", DbType.String, entity.HASHCODE);
                Database.AddInParameter(command, "REPORT", DbType.String, entity.REPORT);
            });
        }

        #endregion

        #region Query

        public List<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY> LoadTestingRecycleLogEntriesByTesting(string testing)
        {
            // Entries stamped in the same second have no defined order among themselves.
            string sqlstr = "select * from WELSAVIO_CBT_TT_RECY_LOG_ENTS where TESTING=@TESTING order by CREATE_TIME asc";
            using (IDataReader reader = ExecuteReaderBySql(sqlstr, delegate(DbCommand command)
                                                                        {
                                                                            Database.AddInParameter(command, "TESTING", DbType.String, testing);
                                                                        }))
            {
                return WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY.MakeAllFromDataReader(reader);
            }
        }

        #endregion
    }
}

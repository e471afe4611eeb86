/*
 * Stores and reads recycle log entries for a testing in WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRIES.
 * The insert stamps CREATE_TIME on the database server, and loading returns a testing's entries
 * ordered by that time, oldest first.
 */
using System;
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using System.Data;
using System.Data.Common;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRECBTTestingRecycleLogEntryDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib.EntLibMSSQLDAO, INCRECBTTestingRecycleLogEntryDAO
    {
        #region 构造函数
        public EntLibMSSQLNCRECBTTestingRecycleLogEntryDAO(string connectionString)
            : base(connectionString)
        { 
        }
        #endregion

        #region 实现接口
        public int InsertTestingRecycleLogEntry(WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY entity)
        {
            // CREATE_TIME comes from the server's getDate(), so no creation time on the entity is
            // written.
            string sql = "insert into WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRIES(SID,TESTING,CREATE_TIME,DATA_NAME,HASHCODE,REPORT) values(@SID,@TESTING,getDate(),@DATA_NAME,@HASHCODE,@REPORT)";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, entity.TESTING);
            base.Database.AddInParameter(cmd, "DATA_NAME", DbType.String, entity.DATA_NAME);
            base.Database.AddInParameter(cmd, "HASHCODE", DbType.String, entity.HASHCODE);
            base.Database.AddInParameter(cmd, "REPORT", DbType.String, entity.REPORT);

            // The result is the number of rows affected, which is 1 for a successful single
            // insert.
            return base.Database.ExecuteNonQuery(cmd);
        }

        public List<WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY> LoadTestingRecycleLogEntriesByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRIES where TESTING=@TESTING order by CREATE_TIME asc";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);

            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            // MakeAllFromDataReader has to read every row before returning, since the using block
            // disposes the reader right after.
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY.MakeAllFromDataReader(reader);
            }
        }
        #endregion
    }
}

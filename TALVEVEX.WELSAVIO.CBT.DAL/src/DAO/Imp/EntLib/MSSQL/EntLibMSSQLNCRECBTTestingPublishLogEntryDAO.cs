/*
 * Stores and reads publish log entries for a testing in the
 * WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRIES table on SQL Server, using the Database object and
 * command builder from EntLibMSSQLDAO. The shown methods only append entries and read them back
 * per testing, in creation order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 考试发布日志的企业库实现
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingPublishLogEntryDAO  : EntLibMSSQLDAO, INCRECBTTestingPublishLogEntryDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接串</param>
        public EntLibMSSQLNCRECBTTestingPublishLogEntryDAO(string connectionString) : base(connectionString) { }
        #endregion
        #region INCRECBTTestingPublishLogEntryDAO 成员

        /// <summary>
        /// Appends one entry and returns the affected-row count. CREATE_TIME is set by the server's
        /// getDate() rather than taken from the entity, so the later ordering by creation time
        /// follows the server clock.
        /// </summary>
        public int InsertTestingPublishLogEntry(WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY entity)
        {
            string sql = "insert into WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRIES"
               + "(SID,TESTING,CREATE_TIME,NAME,HASHCODE,REPORT)"
               + " values(@SID,@TESTING,getDate(),@NAME,@HASHCODE,@REPORT)";

            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, entity.TESTING);
            this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, entity.NAME);
            this.Database.AddInParameter(command, "HASHCODE", System.Data.DbType.String, entity.HASHCODE);
            this.Database.AddInParameter(command, "REPORT", System.Data.DbType.String, entity.REPORT);
            return this.Database.ExecuteNonQuery(command);
        }


        /// <summary>
        /// Returns all entries for one testing SID, oldest first. MakeAllFromDataReader reads the
        /// rows into a list before the using block closes the reader, and a testing with no entries
        /// gives whatever that method builds from an empty reader.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY> LoadTestingPublishLogEntriesByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRIES where TESTING=@TESTING order by CREATE_TIME asc";

            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                return WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY.MakeAllFromDataReader(reader);
            }
        }
        #endregion
    }
}

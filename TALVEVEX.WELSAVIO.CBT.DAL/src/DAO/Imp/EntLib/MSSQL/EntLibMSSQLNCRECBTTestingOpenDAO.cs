/*
 * Reads and writes rows of WELSAVIO_CBT_TESTING_OPENS on SQL Server through the Enterprise Library
 * Database object inherited from EntLibMSSQLDAO. Apart from the insert, every statement filters on
 * TESTING as well as SID, so an open batch is found only under the testing it belongs to. Each
 * method builds a parameterized command with GetSqlStringCommand and runs it. Writes return the
 * affected-row count, and reads map rows through the entity's reader helpers or SQLValue. A usage
 * state and an enabled counter sit alongside the batch data and have their own narrow read and
 * write methods.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 考试场次开放批次DAO
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingOpenDAO : EntLibMSSQLDAO, INCRECBTTestingOpenDAO
    {

        /// <summary>
        /// The connection string goes to the base class, which provides Database and
        /// GetSqlStringCommand to every method here.
        /// </summary>
        public EntLibMSSQLNCRECBTTestingOpenDAO(string connectionString)
            : base(connectionString)
        { }

        public int InsertTestingOpen(WELSAVIO_CBT_TESTING_OPEN entity)
        {
                // USING_STATE and USING_STATE_ENABLED_COUNT are not in the column list, so a new
                // row takes whatever the table supplies for them.
                string sql = "insert into WELSAVIO_CBT_TESTING_OPENS(SID,NAME,BATCH,BEGIN_TIME,END_TIME,TEST_ROOM,TESTING) values(@SID,@NAME,@BATCH,@BEGIN_TIME,@END_TIME,@TEST_ROOM,@TESTING)";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, entity.SID);
                Database.AddInParameter(dbCommand, "NAME", System.Data.DbType.String, entity.NAME);
                Database.AddInParameter(dbCommand, "BATCH", System.Data.DbType.Int32, entity.BATCH);
                Database.AddInParameter(dbCommand, "BEGIN_TIME", System.Data.DbType.DateTime, entity.BEGIN_TIME);
                Database.AddInParameter(dbCommand, "END_TIME", System.Data.DbType.DateTime, entity.END_TIME);
                Database.AddInParameter(dbCommand, "TEST_ROOM", System.Data.DbType.String, entity.TEST_ROOM);
                Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, entity.TESTING);
                return Database.ExecuteNonQuery(dbCommand);       
        }

        public int UpdateTestingOpenBySID(WELSAVIO_CBT_TESTING_OPEN entity)
        {
                // TESTING appears only in the WHERE clause, so a batch cannot be moved to another
                // testing. USING_STATE is left untouched. A SID under a different testing returns
                // 0.
                string sql = "update WELSAVIO_CBT_TESTING_OPENS set NAME=@NAME,BATCH=@BATCH,BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME,TEST_ROOM=@TEST_ROOM where SID=@SID and TESTING=@TESTING";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, entity.SID);
                Database.AddInParameter(dbCommand, "NAME", System.Data.DbType.String, entity.NAME);
                Database.AddInParameter(dbCommand, "BATCH", System.Data.DbType.Int32, entity.BATCH);
                Database.AddInParameter(dbCommand, "BEGIN_TIME", System.Data.DbType.DateTime, entity.BEGIN_TIME);
                Database.AddInParameter(dbCommand, "END_TIME", System.Data.DbType.DateTime, entity.END_TIME);
                Database.AddInParameter(dbCommand, "TEST_ROOM", System.Data.DbType.String, entity.TEST_ROOM);
                Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, entity.TESTING);
                return Database.ExecuteNonQuery(dbCommand); 
        }

        /// <summary>
        /// The testing key comes first and the batch SID second. Both must match, otherwise 0 rows
        /// are deleted.
        /// </summary>
        public int DeleteTestingOpenBySID(string testing,string testingOpenSID)
        {
                string sql = "delete from WELSAVIO_CBT_TESTING_OPENS where SID=@SID and TESTING=@TESTING";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingOpenSID);
                Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
                return Database.ExecuteNonQuery(dbCommand); 
        }

        public List<WELSAVIO_CBT_TESTING_OPEN> LoadTestingOpensByTesting(string testing)
        {
                // Sorting by batch gives callers the batches in ascending batch order.
                string sql = "select * from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING order by batch";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
                using (var reader = this.Database.ExecuteReader(dbCommand))
                {
                    return WELSAVIO_CBT_TESTING_OPEN.MakeAllFromDataReader(reader);
                }
        }

        public List<WELSAVIO_CBT_TESTING_OPEN> LoadTestingOpensByTestRoom(string testing,string testRoom)
        {
                // This narrows the previous query to one test room within the testing, and keeps
                // the same batch ordering.
                string sql = "select * from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING and TEST_ROOM=@TEST_ROOM order by batch";
                DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
                Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(dbCommand, "TEST_ROOM", System.Data.DbType.String, testRoom);
                using (var reader = this.Database.ExecuteReader(dbCommand))
                {
                    return WELSAVIO_CBT_TESTING_OPEN.MakeAllFromDataReader(reader);
                }
        }


        /// <summary>
        /// The state integer is written as given with no range check. The return value is 0 when no
        /// row matches both keys.
        /// </summary>
        public int UpdateTestingOpenUsingStateBySID(string testing, string testingOpenSID, int usingState)
        {
            string sql = "update WELSAVIO_CBT_TESTING_OPENS set USING_STATE=@USING_STATE where SID=@SID and TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "USING_STATE", System.Data.DbType.Int32, usingState);          
            Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingOpenSID);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);

            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Only USING_STATE is selected. What comes back when no row matches is decided by
        /// SQLValue.MakeFieldFromDataReader.
        /// </summary>
        public int LoadTestingOpenUsingStateBySID(string testing,string testingOpenSID)
        {
            string sql = "select USING_STATE from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING and SID=@SID";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);            
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
            Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingOpenSID);
            using (var reader = this.Database.ExecuteReader(dbCommand))
            {
                return SQLValue.MakeFieldFromDataReader<int>(reader,"USING_STATE");
            }
        }

        /// <summary>
        /// Builds a map from batch SID to usage state for one room. Dictionary.Add throws if the
        /// same SID appears twice in the result.
        /// </summary>
        public Dictionary<string, int> LoadTestingOpenUsingStatesByTestRoom(string testing,string testRoom)
        {
            var result = new Dictionary<string, int>();
            string sql = "select SID,USING_STATE from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING and TEST_ROOM=@TEST_ROOM";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
            Database.AddInParameter(dbCommand, "TEST_ROOM", System.Data.DbType.String, testRoom);
            using (var dr = this.Database.ExecuteReader(dbCommand))
            {
                while(dr.Read())
                {
                    result.Add(SQLValue.GetString(dr["SID"]), SQLValue.GetInt(dr["USING_STATE"]));
                }
                return result;
            }
        }

        /// <summary>
        /// Fetches usage states for a chosen set of batches in one round trip by building an IN
        /// list with one named parameter per SID.
        /// </summary>
        public Dictionary<string, int> LoadTestingOpenUsingStatesBySIDs(string testing, IEnumerable<string> testingOpenSIDs)
        {
            var result = new Dictionary<string, int>();
            // An empty input returns an empty map before any SQL is built, because "in ()" would
            // not be valid SQL.
            if (testingOpenSIDs.Count() == 0) return result;
            var sidList = testingOpenSIDs.ToList();
            // The index gives each parameter a distinct name. For example, SIDs "a","b","c" give
            // "@SID0,@SID1,@SID2" and the clause "SID in (@SID0,@SID1,@SID2)".
            var sidParamNames = sidList.Select((sid, index) => "@SID" + index).ToArray();
            string sql = "select SID,USING_STATE from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING and SID in (" + string.Join(",", sidParamNames) + ")";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
            for (int index = 0; index < sidList.Count; index++)
            {
                // These names must match the ones placed in the SQL text, so both use the same
                // "SID" + index pattern.
                Database.AddInParameter(dbCommand, "SID" + index, System.Data.DbType.String, sidList[index]);
            }
            // The reader is closed in the finally block, which has the same effect as the using
            // blocks in the other methods.
            var dr = this.Database.ExecuteReader(dbCommand);
            try
            {
                while (dr.Read())
                {
                    // IN matches each row at most once, so repeating a SID in the input does not
                    // add a duplicate key here.
                    result.Add(SQLValue.GetString(dr["SID"]), SQLValue.GetInt(dr["USING_STATE"]));
                }
                return result;
            }
            finally 
            {
                if(dr!=null)
                    dr.Dispose();
            }            
        }

        /// <summary>
        /// The increment happens inside the single UPDATE statement rather than as a read then a
        /// write in C#. Concurrent callers each add 1, and a NULL count stays NULL under SQL
        /// arithmetic.
        /// </summary>
        public int UpdateIncreaseUsingStateEnabledCountBySID(string testing, string testingOpenSID)
        {
            string sql = "update WELSAVIO_CBT_TESTING_OPENS set USING_STATE_ENABLED_COUNT=USING_STATE_ENABLED_COUNT+1 where SID=@SID and TESTING=@TESTING";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);        
            Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingOpenSID);
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Reads back the counter that the previous method increments, with the same TESTING and
        /// SID scoping.
        /// </summary>
        public int LoadUsingStateEnabledCountBySID(string testing, string testingOpenSID)
        {
            string sql = "select USING_STATE_ENABLED_COUNT from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING and SID=@SID";
            DbCommand dbCommand = this.GetSqlStringCommand(this.Database, sql);            
            Database.AddInParameter(dbCommand, "TESTING", System.Data.DbType.String, testing);
            Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, testingOpenSID);
            using (var reader = this.Database.ExecuteReader(dbCommand))
            {
                return SQLValue.MakeFieldFromDataReader<int>(reader, "USING_STATE_ENABLED_COUNT");
            }
        }
    }
}

/*
 * Reads and writes rows of the WELSAVIO_CBT_TESTINGS table on SQL Server through the Enterprise
 * Library Database object from the EntLibMSSQLDAO base class. Each method builds a SQL text
 * command with base.GetSqlStringCommand, binds string parameters by name and runs it as one
 * statement. Single-row lookups pass an open reader to WELSAVIO_CBT_TESTING.MakeFromDataReader,
 * while the list queries map each row themselves. ClearAllDataByTestingCode ties the parts
 * together: it resolves a code to a SID through LoadTestingByCode, clears dependent tables one by
 * one through DeleteDataByTestingSid, and finishes with DeleteTestingBySID.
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
    /// NCRE考试活动的企业库实现
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingDAO : EntLibMSSQLDAO, INCRECBTTestingDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibMSSQLNCRECBTTestingDAO(string connectionString): base(connectionString)
        {

        }
        #endregion

        #region INCRECBTTestingDAO 成员

        /// <summary>
        /// Adds one testing row and returns the affected-row count from ExecuteNonQuery. No
        /// creation time is taken from the entity, because the statement fills CREATE_TIME from the
        /// server clock with getDate().
        /// </summary>
        public int InsertTesting(WELSAVIO_CBT_TESTING entity)
        {
            string sql = "insert into WELSAVIO_CBT_TESTINGS"
                + "(SID,NAME,CODE,CREATE_TIME,EXAM)"
                + " values(@SID,@NAME,@CODE,getDate(),@EXAM)";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
            this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, entity.NAME);
            this.Database.AddInParameter(command, "CODE", System.Data.DbType.String, entity.CODE);
            this.Database.AddInParameter(command, "EXAM", System.Data.DbType.String, entity.EXAM);
            return this.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Removes only the WELSAVIO_CBT_TESTINGS row and returns the number of rows deleted, which
        /// is 0 for an unknown SID. Rows in other tables that carry this SID in a TESTING column
        /// stay, which is why ClearAllDataByTestingCode clears those tables first.
        /// </summary>
        public int DeleteTestingBySID(string testingSID)
        {
            string sql = "delete from WELSAVIO_CBT_TESTINGS where SID=@SID";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "SID", System.Data.DbType.String, testingSID);
            return this.Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Renames the testing with the given SID and returns the affected-row count. Parameters
        /// bind by name, so adding SID before NAME need not follow their order in the SQL.
        /// </summary>
        public int UpdateTestingNameBySID(string testingSID, string testingName)
        {
            string sql = "update WELSAVIO_CBT_TESTINGS set NAME=@NAME where SID=@SID";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "SID", System.Data.DbType.String, testingSID);
            this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, testingName);
            return this.Database.ExecuteNonQuery(command);

        }

      

        /// <summary>
        /// Fetches the row for one SID and leaves turning the reader into an entity, including the
        /// no-row case, to MakeFromDataReader. The using block closes the reader once that call
        /// returns.
        /// </summary>
        public WELSAVIO_CBT_TESTING LoadTestingBySID(string testingSID)
        {
            string sql = "select * from WELSAVIO_CBT_TESTINGS where SID=@SID";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "SID", System.Data.DbType.String, testingSID);
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                return WELSAVIO_CBT_TESTING.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Returns every testing with the oldest CREATE_TIME first, as a fully built list, so the
        /// reader can close before the caller sees the results. An empty table gives an empty list,
        /// not null.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING> LoadTestingBasicInfosOrderCTAsc()
        {
            string sql = "select * from WELSAVIO_CBT_TESTINGS order by CREATE_TIME asc";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                List<WELSAVIO_CBT_TESTING> entities = new List<WELSAVIO_CBT_TESTING>();
                while (reader.Read())
                {
                    // The constructor takes SID, EXAM, CREATE_TIME, NAME, CODE in that order,
                    // which differs from the column order in the insert. Each raw reader value is
                    // converted through SQLValue.
                    WELSAVIO_CBT_TESTING entity = new WELSAVIO_CBT_TESTING
                    (
                           SQLValue.GetString(reader["SID"]),
                           SQLValue.GetString(reader["EXAM"]),
                           SQLValue.GetDateTime(reader["CREATE_TIME"]),
                           SQLValue.GetString(reader["NAME"]),
                           SQLValue.GetString(reader["CODE"])
                    );
                    entities.Add(entity);
                }
                return entities;
            }
        }

        public List<WELSAVIO_CBT_TESTING> LoadTestingBasicInfosOrderCTAsc(string keyword)
        {
            string sql = "select * from WELSAVIO_CBT_TESTINGS where name like @kw order by CREATE_TIME asc";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            // The keyword is wrapped in % on both sides, so "math" becomes "%math%" and matches a
            // NAME of "Applied math 2". A null keyword formats to "%%", which matches every
            // non-null NAME, and any % or _ inside the keyword acts as a LIKE wildcard.
            this.Database.AddInParameter(command, "kw", System.Data.DbType.String, string.Format("%{0}%", keyword));
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                List<WELSAVIO_CBT_TESTING> entities = new List<WELSAVIO_CBT_TESTING>();
                while (reader.Read())
                {
                    WELSAVIO_CBT_TESTING entity = new WELSAVIO_CBT_TESTING
                    (
                           SQLValue.GetString(reader["SID"]),
                           SQLValue.GetString(reader["EXAM"]),
                           SQLValue.GetDateTime(reader["CREATE_TIME"]),
                           SQLValue.GetString(reader["NAME"]),
                           SQLValue.GetString(reader["CODE"])
                    );
                    entities.Add(entity);
                }
                return entities;
            }
        }

        /// <summary>
        /// Returns the most recently created testing by sorting CREATE_TIME descending and keeping
        /// the first row. When several rows share the latest time, the server decides which of them
        /// comes first.
        /// </summary>
        public WELSAVIO_CBT_TESTING LoadTestingByMaxCreateTime()
        {
            string sql = "select top 1 * from WELSAVIO_CBT_TESTINGS order by CREATE_TIME desc";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                return WELSAVIO_CBT_TESTING.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Counts testings whose NAME equals the argument exactly. The object from ExecuteScalar is
        /// converted to int by SQLValue.GetInt.
        /// </summary>
        public int LoadTestingCountByName(string testingName)
        {
            string sql = "select count(*) from WELSAVIO_CBT_TESTINGS where NAME=@NAME";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, testingName);
            return SQLValue.GetInt(this.Database.ExecuteScalar(command));
        }

        /// <summary>
        /// Looks up a testing by CODE, using the same reader-to-entity step as LoadTestingBySID.
        /// </summary>
        public WELSAVIO_CBT_TESTING LoadTestingByCode(string testingCode)
        {
            string sql = "select * from WELSAVIO_CBT_TESTINGS where CODE=@CODE";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "CODE", System.Data.DbType.String, testingCode);
            using (IDataReader reader = this.Database.ExecuteReader(command))
            {
                return WELSAVIO_CBT_TESTING.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Removes a testing, and the rows keyed to it, given its CODE. Each statement runs as its
        /// own command, and the row counts they return are discarded.
        /// </summary>
        public void ClearAllDataByTestingCode(string testingCode)
        {
             WELSAVIO_CBT_TESTING testing = LoadTestingByCode(testingCode);
             // A code whose lookup yields null ends the method before anything is deleted.
             if (testing == null) return;
            // Candidates must be deleted before WELSAVIO_CBT_TESTING_CANDIDATES. This subquery
            // reads that link table to find them, so once the links are gone the candidates can no
            // longer be found.
            string sql = "delete from WELSAVIO_TEST_CANDIDATES where sid in ( select CANDIDATE from WELSAVIO_CBT_TESTING_CANDIDATES where TESTING=@TESTING)";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing.SID);
            this.Database.ExecuteNonQuery(command);

            // Dependent tables are matched on their TESTING column against the resolved SID, not
            // against the code that was passed in.
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_CENTERS", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_ROOMS", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_ARRANGES", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_CANDIDATES", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_OPENS", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_ASSESSMENTS", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_CBT_TESTING_PAPERS", testing.SID);
            this.DeleteDataByTestingSid("WELSAVIO_BMK", testing.SID);
            // The testing row itself goes last, after every listed table has dropped the rows that
            // point at its SID.
            this.DeleteTestingBySID(testing.SID);
        }

        /// <summary>
        /// Deletes every row of the named table whose TESTING column equals the SID. Only the value
        /// is a parameter; the table name is joined into the SQL text, and in this class it comes
        /// only from the fixed names in ClearAllDataByTestingCode.
        /// </summary>
        private void DeleteDataByTestingSid(string tableName, string testingSid)
        {
            string sql = "delete from " + tableName + " where TESTING=@TESTING";
            System.Data.Common.DbCommand command = base.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSid);
            this.Database.ExecuteNonQuery(command);
        }
        #endregion
    }
}

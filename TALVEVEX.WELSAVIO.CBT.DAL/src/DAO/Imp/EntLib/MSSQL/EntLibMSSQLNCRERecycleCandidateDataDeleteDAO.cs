/*
 * Builds SQL text that selects ZKZH values from WELSAVIO_BMK for one testing, narrowed to the
 * whole testing, a two-character slice of ZKZH, a six-character slice, or a six-character slice
 * plus a room number. Each of these is then nested as an IN subquery that selects CANDIDATE_SID
 * from CBT_TR_CANDIDATES by TEST_CODE. The query builders only return strings and never run them.
 * DeleteStatTracesBySid is the one member here that executes, and it binds its value as a
 * parameter. The builders embed their arguments as quoted literals after passing them through
 * EscapeSqlValue.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.TestingRun.Constant;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model.Exam.TestingRun;
using TelleRio.Biz.DataField;
using TALVEVEX.WELSAVIO.CBT.Model.Candidate;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRERecycleCandidateDataDeleteDAO : EntLibMSSQLDAO, INCRERecycleCandidateDataDeleteDAO
    {
        public EntLibMSSQLNCRERecycleCandidateDataDeleteDAO(string connectionString)
            : base(connectionString)
        {
        }
        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery, which is 0 when no trace row
        /// carries that sid.
        /// </summary>
        public int DeleteStatTracesBySid(string sid)
        {
            string sql = @"delete from WELSAVIO_CBT_TESTING_STAT_TRACES where sid=@sid";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "sid", DbType.String, sid);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its '...' literal, for example
        /// O'Neil becomes O''Neil. A null value comes back as null, and string.Format then writes
        /// it as an empty string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查出准考证号，回收选择的所有人员考试数据
        /// </summary>
        public string QueryZKZHDeleteCandidateDataByAll(string testingSID)
        {
            // The result is select ZKZH from WELSAVIO_BMK where TESTING='<escaped sid>'. The
            // caller runs it or nests it.
            string sql = "select ZKZH from WELSAVIO_BMK" +
             string.Format(" where TESTING='{0}'", EscapeSqlValue(testingSID)) ;

            return sql;
        }

        /// <summary>
        /// 查出准考证号，回收选择省内人员考试数据
        /// </summary>
        public string QueryZKZHDeleteCandidateDataByProvince(string testingSID, string province)
        {
            // SUBSTRING is 1-based, so (ZKZH,5,2) takes characters 5 and 6. For example, a ZKZH of
            // "AB12CD34EF" yields "CD", which is compared with the province argument.
            string sql = "select ZKZH from WELSAVIO_BMK" +
             string.Format(" where TESTING='{0}'", EscapeSqlValue(testingSID)) +
             string.Format(" and SUBSTRING(ZKZH,5,2)='{0}'", EscapeSqlValue(province));

            return sql;
        }

        /// <summary>
        /// 查出准考证号，回收选择考点人员考试数据
        /// </summary>
        public string QueryZKZHDeleteCandidateDataByTestCenter(string testingSID, string testCenter)
        {
            // Takes characters 5 to 10 of ZKZH. This is the same slice that ImportEMCandidates in
            // the candidate DAO takes with Substring(4,6) as its center key.
            string sql = "select ZKZH from WELSAVIO_BMK" +
             string.Format(" where TESTING='{0}'", EscapeSqlValue(testingSID)) +
             string.Format(" and SUBSTRING(ZKZH,5,6)='{0}'", EscapeSqlValue(testCenter));

            return sql;
        }

        /// <summary>
        /// 查出准考证号，回收选择考场人员考试数据
        /// </summary>
        public string QueryZKZHDeleteCandidateDataByTestRoom(string testingSID, string testCenter, string testRoom)
        {
            // Both SJKCH and the room argument are converted to int, so a stored "03" matches a
            // room of "3". A non-numeric value on either side makes SQL Server raise a conversion
            // error when the query runs.
            string sql = "select ZKZH from WELSAVIO_BMK" +
             string.Format(" where TESTING='{0}'", EscapeSqlValue(testingSID)) +
             string.Format(" and SUBSTRING(ZKZH,5,6)='{0}' and convert(int,SJKCH)=convert(int,'{1}')", EscapeSqlValue(testCenter), EscapeSqlValue(testRoom));

            return sql;
        }

        public string QueryCandidateDeleteCandidateDataByAll(string testingSID)
        {
            // The ZKZH query becomes the IN list, so the candidate query inherits the same testing
            // and slice filters without any further escaping here.
            string sql = QueryZKZHDeleteCandidateDataByAll(testingSID);
            string sqlCandidate =
                 "select CANDIDATE_SID from CBT_TR_CANDIDATES where TEST_CODE in (" + sql + ")";
            return sqlCandidate;
        }
        public string QueryCandidateDeleteCandidateDataByProvince(string testingSID, string province)
        {
            // Same nesting as the Candidate...ByAll builder, with the province filter carried
            // inside the subquery.
            string sql = QueryZKZHDeleteCandidateDataByProvince(testingSID, province);
            string sqlCandidate =
                 "select CANDIDATE_SID from CBT_TR_CANDIDATES where TEST_CODE in (" + sql + ")";
            return sqlCandidate;
        }
        public string QueryCandidateDeleteCandidateDataByTestCenter(string testingSID, string testCenter)
        {
            // Same nesting, with the six-character center filter carried inside the subquery.
            string sql = QueryZKZHDeleteCandidateDataByTestCenter(testingSID, testCenter);
            string sqlCandidate =
                 "select CANDIDATE_SID from CBT_TR_CANDIDATES where TEST_CODE in (" + sql + ")";
            return sqlCandidate;
        }
        public string QueryCandidateDeleteCandidateDataByTestRoom(string testingSID, string testCenter, string testRoom)
        {
            // Same nesting, with the center and numeric room filters carried inside the subquery.
            string sql = QueryZKZHDeleteCandidateDataByTestRoom(testingSID, testCenter, testRoom);
            string sqlCandidate =
                 "select CANDIDATE_SID from CBT_TR_CANDIDATES where TEST_CODE in  (" + sql + ")";
            return sqlCandidate;
        }
    }
}

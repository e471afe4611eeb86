/*
 * Deletes statistic trace rows by SID and builds SQL text that selects which candidates to remove
 * for a testing, narrowed by province, test center or test room. The ZKZH queries pick ZKZH values
 * from WELSAVIO_BMK, and each Candidate query wraps the matching ZKZH query as a subquery to map
 * them to CANDIDATE_SID values through TEST_CODE. Only DeleteStatTracesBySid runs anything; the
 * other methods just return strings, with every inserted value passed through EscapeSqlLiteral.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.Model;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteWELSAVIORecycleCandidateDataDeleteDAO : EntLibSQLiteDAO, INCRERecycleCandidateDataDeleteDAO
    {
        public EntLibSQLiteWELSAVIORecycleCandidateDataDeleteDAO(string connectionString)
            : base(connectionString)
        {
        }      

        #region INCRERecycleCandidateDataDeleteDAO 成员

        public int DeleteStatTracesBySid(string sid)
        {
            // SQLite compares column names without regard to case, so the lowercase sid matches
            // the column.
            var sql = "delete from WELSAVIO_CBT_TT_STAT_TRACS where sid=@sid";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "sid", DbType.String, sid);                       
                    });
        }

        public string QueryZKZHDeleteCandidateDataByAll(string testingSID)
        {
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + EscapeSqlLiteral(testingSID) + "'";
        }

        public string QueryZKZHDeleteCandidateDataByProvince(string testingSID , string province)
        {
            // substr is 1-based in SQLite, so this takes the two characters at positions 5 and 6;
            // for a ZKZH of ABCD12345678 it compares 12 with province.
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + EscapeSqlLiteral(testingSID) + "' and substr(ZKZH,5,2)='" + EscapeSqlLiteral(province) + "'";
        }

        public string QueryZKZHDeleteCandidateDataByTestCenter(string testingSID, string testCenter)
        {
            // Here six characters from position 5 are compared, so for ABCD12345678 testCenter
            // must be 123456.
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + EscapeSqlLiteral(testingSID) + "' and substr(ZKZH,5,6)='" + EscapeSqlLiteral(testCenter) + "'";
        }

        public string QueryZKZHDeleteCandidateDataByTestRoom(string testingSID, string testCenter, string testRoom)
        {
            // Adding 0 makes SQLite compare SJKCH and testRoom as numbers, so a stored 7 matches a
            // testRoom of 07.
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + EscapeSqlLiteral(testingSID) + "' and substr(ZKZH,5,6)='" + EscapeSqlLiteral(testCenter) + "' and (0+SJKCH)=(0+'" + EscapeSqlLiteral(testRoom) + "')";
        }

        public string QueryCandidateDeleteCandidateDataByAll(string testingSID)
        {
            string queryZKZHSql = QueryZKZHDeleteCandidateDataByAll(testingSID);
            return "select CANDIDATE_SID from CBT_TR_CANDS where TEST_CODE in (" + queryZKZHSql + ")";
        }

        public string QueryCandidateDeleteCandidateDataByProvince(string testingSID, string province)
        {
            string queryZKZHSql = QueryZKZHDeleteCandidateDataByProvince(testingSID,province);
            return "select CANDIDATE_SID from CBT_TR_CANDS where TEST_CODE in (" + queryZKZHSql + ")";
        }

        public string QueryCandidateDeleteCandidateDataByTestCenter(string testingSID, string testCenter)
        {
            string queryZKZHSql = QueryZKZHDeleteCandidateDataByTestCenter(testingSID, testCenter);
            return "select CANDIDATE_SID from CBT_TR_CANDS where TEST_CODE in (" + queryZKZHSql + ")";
        }

        public string QueryCandidateDeleteCandidateDataByTestRoom(string testingSID, string testCenter, string testRoom)
        {
            string queryZKZHSql = QueryZKZHDeleteCandidateDataByTestRoom(testingSID, testCenter, testRoom);
            return "select CANDIDATE_SID from CBT_TR_CANDS where TEST_CODE in  (" + queryZKZHSql + ")";
        }


        #endregion

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote so the value stays inside its quoted literal, e.g. O'Neil
            // becomes O''Neil; null stays null, and C# concatenation then leaves an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

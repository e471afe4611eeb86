/*
 * Manages which candidates are enrolled in a sitting (TESTING), and reads candidate details and
 * timing results for them. Enrolment is kept in the link table WELSAVIO_CBT_TESTING_CANDIDATES,
 * which pairs a CANDIDATE value with a TESTING value. Candidate details come from
 * WELSAVIO_TEST_CANDIDATES joined on SID = CANDIDATE, and lookups by code use its ZKZH column.
 * Inserts and deletes touch only the link table and return affected-row counts. The two
 * GetFirstLoginLastSubmitByTesting overloads work from the CBT_TR tables instead, returning times
 * formatted as text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
	/// <summary>
	/// 连接微软SQLServer的DAO
	/// </summary>
	public class EntLibMSSQLNCRECBTTestingCandidateDAO : EntLibMSSQLDAO, INCRECBTTestingCandidateDAO
	{
		/// <summary>
		/// 连接数据库的初始化构造函数
		/// </summary>
		/// <param name="connectionString">数据库的连接字符串</param>
		public EntLibMSSQLNCRECBTTestingCandidateDAO(string connectionString)
			: base(connectionString) { }

        #region INCRECBTTestingCandidateDAO 成员

        /// <summary>
        /// Links an existing candidate SID to a sitting; the candidate record itself lives in
        /// WELSAVIO_TEST_CANDIDATES and is not written here.
        /// </summary>
        public int InsertTestingCandidate(WELSAVIO_CBT_TESTING_CANDIDATE entity)
        {
            string sql = "insert into WELSAVIO_CBT_TESTING_CANDIDATES(CANDIDATE,TESTING) values(@CANDIDATE,@TESTING)";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "CANDIDATE", DbType.String, entity.CANDIDATE);
            Database.AddInParameter(dbc, "TESTING", DbType.String, entity.TESTING);

            // Returns the affected-row count from ExecuteNonQuery, which is 1 for a successful
            // insert.
            return Database.ExecuteNonQuery(dbc);
        }

        public int DeleteTestingCandidatesByTesting(string testing)
        {
            // Unenrols everyone from the sitting. Candidate records in WELSAVIO_TEST_CANDIDATES
            // stay, and arrangement rows are not touched by this statement.
            string sql = "delete from WELSAVIO_CBT_TESTING_CANDIDATES where TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbc);
        }

        public int DeleteTestingCandidate(string testing, string candidate)
        {
            // Removes a single enrolment; the same candidate stays enrolled in any other sitting.
            string sql = "delete from WELSAVIO_CBT_TESTING_CANDIDATES where TESTING=@TESTING and CANDIDATE=@CANDIDATE";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbc, "CANDIDATE", DbType.String, candidate);

            return Database.ExecuteNonQuery(dbc);
        }

        /// <summary>
        /// Reads candidate records, not link rows: the subquery maps the sitting's CANDIDATE values
        /// onto WELSAVIO_TEST_CANDIDATES.SID.
        /// </summary>
        public List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByTesting(string testing)
        {
            // string.Format is called with no arguments, so the text is used as written and
            // @TESTING is the only parameter.
            string sql = string.Format(@"select * from WELSAVIO_TEST_CANDIDATES where SID in (select CANDIDATE from WELSAVIO_CBT_TESTING_CANDIDATES where TESTING=@TESTING)");
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeAllFromDataReader(dr);
            }
        }

        public List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByTestCodes(IEnumerable<string> testCodes, string testing)
        {
            // Empty input returns a new empty list without a database call, so the IN clause below
            // is never built empty. A null testCodes throws ArgumentNullException from Count().
            // The sequence is enumerated once here and again when it is formatted below.
            if (testCodes.Count() == 0)
            {
                return new List<WELSAVIO_TEST_CANDIDATE>();
            }

            // The test codes are not bound as parameters: SQLHelper.FormatParamsToString turns
            // them into text placed inside IN ( ), while the sitting still goes through @TESTING.
            // The join keeps only candidates enrolled in that sitting, so a code belonging to
            // someone not enrolled is left out. For example, codes A, B and C with only A and C
            // enrolled return two records.
            string sql = string.Format(@"select * from WELSAVIO_TEST_CANDIDATES,WELSAVIO_CBT_TESTING_CANDIDATES where WELSAVIO_TEST_CANDIDATES.SID=WELSAVIO_CBT_TESTING_CANDIDATES.CANDIDATE and WELSAVIO_CBT_TESTING_CANDIDATES.TESTING=@TESTING and WELSAVIO_TEST_CANDIDATES.ZKZH in ({0})",
                                       SQLHelper.FormatParamsToString(testCodes));
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeAllFromDataReader(dr);
            }
        }

        public List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByKeyword(string keyword, string testingSID)
        {
            // A null, empty or whitespace-only keyword means no filter: the call falls back to
            // every candidate enrolled in the sitting.
            if (string.IsNullOrWhiteSpace(keyword))
            {
                return LoadTestingCandidatesByTesting(testingSID);
            }

            string sql = string.Format(@"select * from WELSAVIO_TEST_CANDIDATES,WELSAVIO_CBT_TESTING_CANDIDATES where WELSAVIO_TEST_CANDIDATES.SID=WELSAVIO_CBT_TESTING_CANDIDATES.CANDIDATE and WELSAVIO_CBT_TESTING_CANDIDATES.TESTING=@TESTING and (WELSAVIO_TEST_CANDIDATES.ZKZH like @KEYWORD or WELSAVIO_TEST_CANDIDATES.XM like @KEYWORD or WELSAVIO_TEST_CANDIDATES.SFZH like @KEYWORD)");
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testingSID);
            // The keyword is wrapped in % on both sides, giving a contains match on ZKZH, XM or
            // SFZH; for example, 123 matches any value with 123 anywhere in it. Any % or _ inside
            // the keyword is passed through and acts as a LIKE wildcard.
            Database.AddInParameter(dbc, "KEYWORD", DbType.String, "%" + keyword + "%");

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeAllFromDataReader(dr);
            }
        }

        public WELSAVIO_TEST_CANDIDATE LoadTestingCandidateByTestCodes(string testCode, string testing)
        {
            // Uses the same join as the list lookup, but with an exact ZKZH match and both values
            // bound as parameters. The single record is built from the reader by
            // MakeFromDataReader.
            string sql = string.Format(@"select * from WELSAVIO_TEST_CANDIDATES,WELSAVIO_CBT_TESTING_CANDIDATES where WELSAVIO_TEST_CANDIDATES.SID=WELSAVIO_CBT_TESTING_CANDIDATES.CANDIDATE and WELSAVIO_CBT_TESTING_CANDIDATES.TESTING=@TESTING and WELSAVIO_TEST_CANDIDATES.ZKZH=@ZKZH");
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "ZKZH", DbType.String, testCode);
            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeFromDataReader(dr);
            }
        }

        /// <summary>
        /// Reads WELSAVIO_BMK, not the enrolment tables, so the codes returned need not match the
        /// enrolled candidates.
        /// </summary>
        public List<string> GetAllZKZHByTesting(string testingSID)
        {
            string sql = @"select zkzh from WELSAVIO_BMK WHERE TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testingSID);
            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                List<string> _result = new List<string>();
                while (dr.Read())
                {
                    // Each zkzh value goes through SQLValue.GetString. The query has no ORDER BY,
                    // so the list follows whatever order the database returns.
                    _result.Add(SQLValue.GetString(dr["zkzh"]));
                }
                return _result;
            }
        }

        /// <summary>
        /// 获取最早登录时间和最晚交卷时间
        /// </summary>
        /// <param name="testCode">考试代码</param>
        /// <param name="testingSID">考试场次SID</param>
        /// <returns></returns>
        public List<string> GetFirstLoginLastSubmitByTesting(string testCode, string testingSID)
        {
            // These are inner joins. A candidate counts only when there is a session whose
            // CREATE_ACCOUNT equals that candidate's CANDIDATE_SID, and a CBT_TR_APPLY_ASSESSMENTS
            // row owned by that session. @TESTING filters both candidates and sessions. Grouping
            // by test_code under an equality filter gives at most one row, so the result is either
            // empty or two strings.
            string sql = @"select min(LOGIN_LAST_COMM_TIME) as FirstLogin,max(LAST_SUBMIT_TIME) as LastSubmit
							from CBT_TR_CANDIDATES , CBT_TR_SESSIONS ,CBT_TR_APPLY_ASSESSMENTS
							where CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.sid = CBT_TR_APPLY_ASSESSMENTS.owner 
							 and CBT_TR_CANDIDATES.TESTING=@TESTING and  CBT_TR_SESSIONS.TESTING=@TESTING 
							 and test_code = @testCode group by test_code";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(dbc, "testCode", DbType.String, testCode);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                List<string> _result = new List<string>();
                while (dr.Read())
                {
                    object _firstLogin = dr["FirstLogin"];
                    object _lastSubmit = dr["LastSubmit"];
                    // A missing or NULL aggregate becomes an empty string; otherwise the value is
                    // formatted as yyyy-MM-dd HH:mm:ss. Index 0 holds the earliest
                    // LOGIN_LAST_COMM_TIME and index 1 the latest LAST_SUBMIT_TIME.
                    _result.Add(!(_firstLogin != null && !(_firstLogin is DBNull)) ? string.Empty : Convert.ToDateTime(_firstLogin).ToString("yyyy-MM-dd HH:mm:ss"));
                    _result.Add(!(_lastSubmit != null && !(_lastSubmit is DBNull)) ? string.Empty : Convert.ToDateTime(_lastSubmit).ToString("yyyy-MM-dd HH:mm:ss"));
                }
                return _result;
            }
        }

        /// <summary>
        /// 获取最早登录时间和最晚交卷时间
        /// </summary>
        /// <param name="testCodeList">考试代码列表</param>
        /// <param name="testingSID">考试场次SID</param>
        /// <returns></returns>
        public Dictionary<string, List<string>> GetFirstLoginLastSubmitByTesting(List<string> testCodeList, string testingSID)
        {
            // The LEFT JOINs keep every candidate of the sitting that has a listed test code, even
            // one with no session, assessment or marking result; those rows get NULL aggregates.
            // Rows are grouped per test_code and CANDIDATE_SID. EMFS is the highest value from
            // WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS for that candidate and sitting. Only
            // @TESTING is bound; the codes are placed into IN ( ) as text by FormatParamsToString.
            string sql = string.Format(@"select test_code,CANDIDATE_SID,min(LOGIN_LAST_COMM_TIME) as FirstLogin,max(LAST_SUBMIT_TIME) as LastSubmit,max(EMFS) as EMFS
							from CBT_TR_CANDIDATES LEFT JOIN CBT_TR_SESSIONS
                            on  CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_CANDIDATES.TESTING = CBT_TR_SESSIONS.TESTING
                            LEFT JOIN CBT_TR_APPLY_ASSESSMENTS
                            on CBT_TR_SESSIONS.sid = CBT_TR_APPLY_ASSESSMENTS.owner
                            LEFT JOIN WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS
                            on CANDIDATE_SID = WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS.CANDIDATE and CBT_TR_CANDIDATES.TESTING = WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS.TESTING
							 where CBT_TR_CANDIDATES.TESTING=@TESTING and test_code in ({0}) group by test_code,CANDIDATE_SID", SQLHelper.FormatParamsToString(testCodeList));
            using (System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql))
            {
                Database.AddInParameter(dbc, "TESTING", DbType.String, testingSID);

                using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
                {
                    // The map is keyed by test_code alone, although the rows are per test_code and
                    // candidate. Dictionary.Add throws ArgumentException when a second row carries
                    // the same test_code, so each listed test code must belong to a single
                    // candidate in the sitting.
                    Dictionary<string, List<string>> _result = new Dictionary<string, List<string>>();
                    while (dr.Read())
                    {
                        string _testcode = Convert.ToString(dr["test_code"]);
                        string _canSid = Convert.ToString(dr["CANDIDATE_SID"]);
                        object _firstLogin = dr["FirstLogin"];
                        object _lastSubmit = dr["LastSubmit"];
                        object _emfs = dr["EMFS"];
                        // Each value list holds, in order: first login, last submit, EMFS as text
                        // (empty when NULL), then the candidate SID. Anything reading this map
                        // goes by these positions.
                        List<string> _data = new List<string>();
                        _data.Add(!(_firstLogin != null && !(_firstLogin is DBNull)) ? string.Empty : Convert.ToDateTime(_firstLogin).ToString("yyyy-MM-dd HH:mm:ss"));
                        _data.Add(!(_lastSubmit != null && !(_lastSubmit is DBNull)) ? string.Empty : Convert.ToDateTime(_lastSubmit).ToString("yyyy-MM-dd HH:mm:ss"));
                        // EMFS is converted to float before ToString, so a stored 87.50 comes out
                        // as 87.5, written with the current culture's decimal separator.
                        _data.Add(!(_emfs != null && !(_emfs is DBNull)) ? string.Empty : Convert.ToSingle(_emfs).ToString());
                        _data.Add(_canSid);
                        _result.Add(_testcode, _data);
                    }
                    return _result;
                }
            }
        }

		#endregion
	}
}

/*
 * Each method passes a SQL string and a lambda to the inherited ExecuteNonQueryBySql or
 * ExecuteReaderBySql, and the lambda binds the parameters onto the command it receives. Rows are
 * then mapped with the entity factories or read column by column. Writes touch only the link
 * table, while reads join candidates to their links, filtered by session. Two overloads aggregate
 * first-login and last-submit times from the CBT_TR_* tables. The methods share no state beyond
 * the inherited Database, and only the keyword search calls another method here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Links candidates to testing sessions through WELSAVIO_CBT_TT_CANDS and reads candidate rows from
    /// WELSAVIO_TEST_CANDS, all through parameterised SQL.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingCandidateDAO : EntLibSQLiteDAO, INCRECBTTestingCandidateDAO
    {
        public EntLibSQLiteNCRECBTTestingCandidateDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertTestingCandidate(WELSAVIO_CBT_TESTING_CANDIDATE entity)
        {
            // One call adds one candidate-to-session link row, keyed by the pair of SIDs.
            string sql = "insert into WELSAVIO_CBT_TT_CANDS(CANDIDATE,TESTING) values(@CANDIDATE,@TESTING)";

            // The lambda only binds the two values; building and running the command is left to
            // the inherited helper.
            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "CANDIDATE", DbType.String, entity.CANDIDATE);
                    Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                });
        }

        /// <summary>
        /// 根据考次SID删除对应的考次与考生信息
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public int DeleteTestingCandidatesByTesting(string testing)
        {
            // Removes every candidate link for the session; the candidate rows themselves stay in
            // WELSAVIO_TEST_CANDS.
            string sql = "delete from WELSAVIO_CBT_TT_CANDS where TESTING=@TESTING";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                });
        }

        /// <summary>
        /// 根据考次SID和考生SID删除对应的考次与考生信息
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="candidate"></param>
        /// <returns></returns>
        public int DeleteTestingCandidate(string testing, string candidate)
        {
            // Both keys must match, so only this one candidate's link to this session is removed,
            // and other sessions keep theirs.
            string sql = "delete from WELSAVIO_CBT_TT_CANDS where TESTING=@TESTING and CANDIDATE=@CANDIDATE";

            return ExecuteNonQueryBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                });
        }

        /// <summary>
        /// 根据考次获取对应的考试人员列表
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByTesting(string testing)
        {
            // The IN subquery returns only WELSAVIO_TEST_CANDS columns, and a candidate appears
            // once even if linked more than once. Candidates with no link to the session are left
            // out.
            string sql = "select * from WELSAVIO_TEST_CANDS where SID in (select CANDIDATE from WELSAVIO_CBT_TT_CANDS where TESTING=@TESTING)";

            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 根据准考证号列表获取考次中的考试人员
        /// </summary>
        /// <param name="testCodes"></param>
        /// <param name="testing"></param>
        /// <returns></returns>
        public List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByTestCodes(IEnumerable<string> testCodes, string testing)
        {
            // An empty list returns at once, because the generated "in ()" would be invalid SQL.
            if (testCodes.Count() == 0)
            {
                return new List<WELSAVIO_TEST_CANDIDATE>();
            }

            // The codes are copied into a list once, so the placeholders and the bound values
            // share one order and count.
            List<string> codes = testCodes.ToList();

            // The join filters links to the session and then matches admission numbers. For
            // example, codes ["Z1","Z2"] give "ZKZH in (@ZKZH0,@ZKZH1)". Because of select *, rows
            // carry the columns of both tables.
            var sql =
                @"select * from WELSAVIO_TEST_CANDS,WELSAVIO_CBT_TT_CANDS where WELSAVIO_TEST_CANDS.SID=WELSAVIO_CBT_TT_CANDS.CANDIDATE and WELSAVIO_CBT_TT_CANDS.TESTING=@TESTING and WELSAVIO_TEST_CANDS.ZKZH in ("
                + string.Join(",", codes.Select((code, index) => "@ZKZH" + index)) + ")";
 
            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    // Each code is bound under the index of its placeholder, so ZKZH0 carries
                    // codes[0].
                    for (int i = 0; i < codes.Count; i++)
                    {
                        Database.AddInParameter(command, "ZKZH" + i, DbType.String, codes[i]);
                    }
                }))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 按关键字查询考次中的考试人员
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="testingSID"></param>
        /// <returns></returns>
        public List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByKeyword(string keyword, string testingSID)
        {
            // A null, empty or whitespace keyword skips filtering and returns every candidate
            // linked to the session.
            if (string.IsNullOrWhiteSpace(keyword))
                return LoadTestingCandidatesByTesting(testingSID);

            string sql = "select * from WELSAVIO_TEST_CANDS,WELSAVIO_CBT_TT_CANDS where WELSAVIO_TEST_CANDS.SID=WELSAVIO_CBT_TT_CANDS.CANDIDATE and WELSAVIO_CBT_TT_CANDS.TESTING=@TESTING and (WELSAVIO_TEST_CANDS.ZKZH like @KEYWORD or WELSAVIO_TEST_CANDS.XM like @KEYWORD or WELSAVIO_TEST_CANDS.SFZH like @KEYWORD)";

            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                    // A single wrapped pattern serves all three LIKE tests. For example, keyword
                    // "123" becomes "%123%" and matches any candidate whose ZKZH, XM or SFZH
                    // contains 123.
                    Database.AddInParameter(command, "KEYWORD", DbType.String, "%" + keyword + "%");
                }))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 按准考证号查询考次中的考试人员
        /// </summary>
        /// <param name="testCode"></param>
        /// <param name="testing"></param>
        /// <returns></returns>
        public WELSAVIO_TEST_CANDIDATE LoadTestingCandidateByTestCodes(string testCode, string testing)
        {
            // The result comes from the same join as the list search but is mapped with
            // MakeFromDataReader, which returns a single entity.
            string sql = "select * from WELSAVIO_TEST_CANDS,WELSAVIO_CBT_TT_CANDS where WELSAVIO_TEST_CANDS.SID=WELSAVIO_CBT_TT_CANDS.CANDIDATE and WELSAVIO_CBT_TT_CANDS.TESTING=@TESTING and WELSAVIO_TEST_CANDS.ZKZH=@ZKZH";

            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    // The parameters are bound in a different order from their placeholders, which
                    // works because they are matched by name.
                    Database.AddInParameter(command, "ZKZH", DbType.String, testCode);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }))
            {
                return WELSAVIO_TEST_CANDIDATE.MakeFromDataReader(dr);
            }
        }

        public List<string> GetAllZKZHByTesting(string testingSID)
        {
            // Reads WELSAVIO_BMK rather than the candidate link table, so it lists admission numbers
            // registered for the session.
            string sql = "select zkzh from WELSAVIO_BMK WHERE TESTING=@TESTING";

            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                }))
            {
                 List<string> zkzhList = new List<string>();
                 // One string is added per row, in reader order, with no de-duplication.
                 while (dr.Read())
                 {
                     zkzhList.Add(SQLValue.GetString(dr["zkzh"]));
                 }
                 return zkzhList;
            }
        }

        public List<string> GetFirstLoginLastSubmitByTesting(string testCode, string testingSID)
        {
            // TESTING appears twice in the WHERE clause but is bound once, since a named parameter
            // fills every place it occurs. Grouping by test_code after filtering to one code
            // yields at most one row.
            string sql = "select min(LOGIN_LAST_COMM_TIME) as FirstLogin,max(LAST_SUBMIT_TIME) as LastSubmit "
                        + " from CBT_TR_CANDS , CBT_TR_SESSS ,CBT_TR_APPL_ASSES "
                        + " where CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.sid = CBT_TR_APPL_ASSES.owner  "
                        + " and CBT_TR_CANDS.TESTING=@TESTING and  CBT_TR_SESSS.TESTING=@TESTING "
                        + " and test_code = @testCode group by test_code";

            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                    Database.AddInParameter(command, "testCode", DbType.String, testCode);
                }))
            {
                List<string> testlist = new List<string>();
                // With at most one grouped row, the list is either empty (no match) or holds
                // exactly two entries: first login, then last submit.
                while (dr.Read())
                {
                    Object firstLogin = dr["FirstLogin"];
                    Object lastSubmit = dr["LastSubmit"];
                    // A null or DBNull aggregate, such as a missing session time, becomes an empty
                    // string; any other value is formatted as "yyyy-MM-dd HH:mm:ss".
                    testlist.Add(firstLogin == null || firstLogin is System.DBNull ? string.Empty : Convert.ToDateTime(firstLogin).ToString("yyyy-MM-dd HH:mm:ss"));
                    testlist.Add(lastSubmit == null || lastSubmit is System.DBNull ? string.Empty : Convert.ToDateTime(lastSubmit).ToString("yyyy-MM-dd HH:mm:ss"));
                }
                return testlist;
            }
        }

        public Dictionary<string, List<string>> GetFirstLoginLastSubmitByTesting(List<string> testCodeList, string testingSID)
        {
            // The LEFT JOINs keep every candidate in the session even with no session, assessment
            // or result rows, so their times and EMFS come back null. For example, ["A","B"] gives
            // "test_code in (@TESTCODE0,@TESTCODE1)".
            string sql = "select test_code,CANDIDATE_SID,min(LOGIN_LAST_COMM_TIME) as FirstLogin,max(LAST_SUBMIT_TIME) as LastSubmit,max(EMFS) EMFS "
                        + " from CBT_TR_CANDS LEFT JOIN CBT_TR_SESSS on  CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_CANDS.TESTING = CBT_TR_SESSS.TESTING "
                        + " LEFT JOIN CBT_TR_APPL_ASSES on CBT_TR_SESSS.sid = CBT_TR_APPL_ASSES.owner"
                        + " LEFT JOIN WELSAVIO_CBM_MK_CAND_PAPE_RSLS on CANDIDATE_SID = WELSAVIO_CBM_MK_CAND_PAPE_RSLS.CANDIDATE and CBT_TR_CANDS.TESTING = WELSAVIO_CBM_MK_CAND_PAPE_RSLS.TESTING "
                        + " where CBT_TR_CANDS.TESTING=@TESTING and test_code in ("
                        + string.Join(",", testCodeList.Select((code, index) => "@TESTCODE" + index)) + ") group by test_code";


            using (IDataReader dr = ExecuteReaderBySql(
                sql,
                command =>
                {
                    // TESTING is bound once and serves both the WHERE clause and the placeholder
                    // list.
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                    for (int i = 0; i < testCodeList.Count; i++)
                    {
                        Database.AddInParameter(command, "TESTCODE" + i, DbType.String, testCodeList[i]);
                    }
                }))
            {
                // Keys are test codes, and codes with no matching row are simply absent from the
                // dictionary.
                Dictionary<string, List<string>> testlist = new Dictionary<string, List<string>>();
                while (dr.Read())
                {
                    String test_code = Convert.ToString(dr["test_code"]);
                    String candidateSID = Convert.ToString(dr["CANDIDATE_SID"]);

                    Object firstLogin = dr["FirstLogin"];
                    Object lastSubmit = dr["LastSubmit"];
                    Object score = dr["EMFS"];
                    // Each value list has a fixed layout: index 0 first login, 1 last submit, 2
                    // score, 3 candidate SID. Callers read these entries by position.
                    List<string> list = new List<string>();
                    list.Add(firstLogin == null || firstLogin is System.DBNull ? string.Empty : Convert.ToDateTime(firstLogin).ToString("yyyy-MM-dd HH:mm:ss"));
                    list.Add(lastSubmit == null || lastSubmit is System.DBNull ? string.Empty : Convert.ToDateTime(lastSubmit).ToString("yyyy-MM-dd HH:mm:ss"));
                    // Convert.ToSingle followed by ToString() formats the score with the current
                    // culture, and a null score becomes an empty string.
                    list.Add(score == null || score is System.DBNull ? string.Empty : Convert.ToSingle(score).ToString());
                    list.Add(candidateSID);
                    // Dictionary.Add throws on a repeated key; grouping by test_code gives one row
                    // per code, so each key arrives once.
                    testlist.Add(test_code, list);
                }
                return testlist;
            }
        }
    }
}

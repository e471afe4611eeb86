/*
 * Reads computer-based testing data with parameterized SQL and turns it into a per-session report
 * or into candidate tables for one session. GetRecycleTestingReportData first loads the rooms and
 * sessions of a testing into lookup registries. It then runs a grouped query that creates one stat
 * entry per room and session, and a per-row candidate-state query that adds to the counters of
 * those entries. Last, it promotes some paused entries to completed. These passes must run in that
 * order, because each one relies on what the one before filled in. The other public methods each
 * run one query filtered by testing and session, and return candidate registration columns or a
 * count of marked candidates.
 */
using TelleRio.Biz.DataField;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using System;
using System.Data;
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Every query goes through ExecuteReaderBySql, ExecuteDataSetBySql or ExecuteScalarBySql from
    /// the base class. Parameters are added in a callback through Database.AddInParameter, and all
    /// SQL texts here are literals with no values concatenated in.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingRecycleDAO : EntLibSQLiteDAO, INCRECBTTestingRecycleDAO
    {
        /// <summary>
        /// The connection string is only handed to the base class. This class declares no fields,
        /// so it keeps nothing between calls.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingRecycleDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region private method

        #region GetRooms

        /// <summary>
        /// Returns the rooms of one testing, each a BasicInfo built from SID, NAME and CODE and
        /// registered under its ID. The report uses this to resolve the TEST_ROOM value of a
        /// grouped row to its room. A testing with no rooms gives an empty registry.
        /// </summary>
        private Registry<BasicInfo> GetRooms(string testingSID)
        {
            Registry<BasicInfo> Rooms = new Registry<BasicInfo>();
            string sql = @"select SID,NAME,CODE from WELSAVIO_CBT_TT_ROOMS where TESTING=@TESTING";
            using (IDataReader dr = this.ExecuteReaderBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
            }))
            {
                while (dr.Read())
                {
                    BasicInfo bf = new BasicInfo(SQLValue.GetString(dr["SID"]), SQLValue.GetString(dr["NAME"]), SQLValue.GetString(dr["CODE"]));
                    Rooms.Regist(bf.ID, bf);
                }
            }
            return Rooms;
        }

        #endregion GetRooms

        #region GetOpens

        /// <summary>
        /// Follows the same pattern as GetRooms over the sessions table, except that the third
        /// BasicInfo value comes from BATCH. The report looks sessions up here by their
        /// TESTING_OPEN SID.
        /// </summary>
        private Registry<BasicInfo> GetOpens(string testingSID)
        {
            Registry<BasicInfo> opens = new Registry<BasicInfo>();
            string sql = @"select SID,NAME,BATCH from WELSAVIO_CBT_TT_OPENS where TESTING=@TESTING";
            using (IDataReader dr = this.ExecuteReaderBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
            }))
            {
                while (dr.Read())
                {
                    BasicInfo bf = new BasicInfo(SQLValue.GetString(dr["SID"]), SQLValue.GetString(dr["NAME"]), SQLValue.GetString(dr["BATCH"]));
                    opens.Regist(bf.ID, bf);
                }
            }
            return opens;
        }

        #endregion GetOpens

        #endregion private method

        #region NCRECBTTestingRecycleDAO 成员

        /// <summary>
        /// Builds the report for a whole testing, or for one session of it when testingOpenSID is
        /// not blank. Null, empty and whitespace-only values all mean every session.
        /// </summary>
        public Model.Stat.WELSAVIOTestingStatDataBundle GetRecycleTestingReportData(string testingSID, string testingOpenSID = "")
        {
            Model.Stat.WELSAVIOTestingStatDataBundle TestingStatDataBundle = new Model.Stat.WELSAVIOTestingStatDataBundle();

            // Both registries are loaded before the grouped query, so that each grouped row can
            // attach its room and session info by SID.
            Registry<BasicInfo> Rooms = GetRooms(testingSID);
            Registry<BasicInfo> opens = GetOpens(testingSID);

            //按照“考场”分组统计
            string sql = string.Empty;
            // The same blank test chooses both the SQL here and the parameters in the callback
            // below, and the two must stay in step. The filtered text uses @OPENSID, and the other
            // text does not.
            if (!string.IsNullOrWhiteSpace(testingOpenSID))
            {
                // This counts arrangement rows per test, room and session, not distinct
                // candidates. The outer join to WELSAVIO_CBT_TT_OPENS only adds USING_STATE for each
                // grouped session. It is limited to @TESTING and the single @OPENSID.
                sql = @"select temp.*,WELSAVIO_CBT_TT_OPENS.USING_STATE  from (select opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN,COUNT(*) as 'KaoSCount' from WELSAVIO_CBT_TT_ARRAS arranges,WELSAVIO_CBT_TT_OPENS opens where arranges.TESTING_OPEN=opens.SID and opens.SID=@OPENSID  group by opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN) temp,WELSAVIO_CBT_TT_OPENS where temp.TESTING=WELSAVIO_CBT_TT_OPENS.TESTING and temp.TESTING_OPEN=WELSAVIO_CBT_TT_OPENS.SID and temp.TESTING=@TESTING and WELSAVIO_CBT_TT_OPENS.SID=@OPENSID";
            }
            else
            {
                // Without a session filter, the inner query groups the arrangements of every
                // testing, and the outer join keeps only @TESTING. A session with no arrangement
                // rows forms no group, so it gets no stat entry at all.
                sql = @"select temp.*,WELSAVIO_CBT_TT_OPENS.USING_STATE from (select opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN,COUNT(*) as 'KaoSCount' from WELSAVIO_CBT_TT_ARRAS arranges,WELSAVIO_CBT_TT_OPENS opens where arranges.TESTING_OPEN=opens.SID  group by opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN) temp,WELSAVIO_CBT_TT_OPENS where temp.TESTING=WELSAVIO_CBT_TT_OPENS.TESTING and temp.TESTING_OPEN=WELSAVIO_CBT_TT_OPENS.SID and temp.TESTING=@TESTING";
            }
            using (IDataReader dr = this.ExecuteReaderBySql(sql, (a) =>
            {
                if (!string.IsNullOrWhiteSpace(testingOpenSID))
                {
                    this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                    this.Database.AddInParameter(a, "OPENSID", DbType.String, testingOpenSID);
                }
                else
                {
                    this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                }
            }))
            {
                while (dr.Read())
                {
                    string testroom = SQLValue.GetString(dr["TEST_ROOM"]);
                    string testingopenSid = SQLValue.GetString(dr["TESTING_OPEN"]);
                    int state = SQLValue.GetInt(dr["USING_STATE"]);
                    var testingOpenStatData = new Model.Stat.WELSAVIOTestingOpenStatDataBundle();
                    testingOpenStatData.TestRoomInfo = Rooms.GetRegistObj(testroom);
                    testingOpenStatData.TestingOpenInfo = opens.GetRegistObj(testingopenSid);
                    testingOpenStatData.KaoSCount = SQLValue.GetInt(dr["KaoSCount"]);
                    // Only two using states are mapped: 使用中 becomes 进行中 and 暂停使用 becomes 已暂停. Any
                    // other value leaves the entry in whatever state it was constructed with.
                    switch (UsingState.ConvertFromInteger(state))
                    {
                        case UsingState.UsingStateValue.使用中:
                            testingOpenStatData.SetState(Model.Stat.WELSAVIOTestingOpenStatState.StateValue.进行中);
                            break;

                        case UsingState.UsingStateValue.暂停使用:
                            testingOpenStatData.SetState(Model.Stat.WELSAVIOTestingOpenStatState.StateValue.已暂停);
                            break;
                    }

                    // Entries are added in reader order. The later passes reach them through this
                    // list and through the dictionary built from it.
                    TestingStatDataBundle.TestingOpenStatDatas.Add(testingOpenStatData);
                }
            }
            // The dictionary is taken only after every entry exists. The next pass indexes it by
            // the TESTING_OPEN SID of each row.
            var dic = TestingStatDataBundle.ToDictionary();
            sql = string.Empty;
            if (!string.IsNullOrWhiteSpace(testingOpenSID))
            {
                // Returns one row per arrangement that has a matching row in the candidate state
                // view, matched on testing, candidate and assessment. Arrangements without such a
                // row are counted in KaoSCount but in none of the three counters, so the counters
                // can sum to less than KaoSCount.
                sql = @"select arranges.TESTING_OPEN TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and arranges.TESTING_OPEN=@OPENSID";
            }
            else
            {
                sql = @"select arranges.TESTING_OPEN TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING";
            }
            // Parameter binding mirrors the SQL choice above, just as it does for the grouped
            // query.
            using (IDataReader dr = this.ExecuteReaderBySql(sql, (a) =>
            {
                if (!string.IsNullOrWhiteSpace(testingOpenSID))
                {
                    this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                    this.Database.AddInParameter(a, "OPENSID", DbType.String, testingOpenSID);
                }
                else
                {
                    this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                }
            }))
            {
                while (dr.Read())
                {
                    string testingopenSID = SQLValue.GetString(dr["TESTING_OPEN"]);
                    // When a session filter is given, rows of any other session are skipped. With
                    // no filter, every row is counted.
                    if (!string.IsNullOrWhiteSpace(testingOpenSID) && !testingOpenSID.Equals(testingopenSID))
                    {
                        continue;
                    }
                    string testingSid = SQLValue.GetString(dr["TESTING"]);
                    string assSid = SQLValue.GetString(dr["ASSESSMENT"]);
                    string candSid = SQLValue.GetString(dr["CANDIDATE"]);
                    int state = SQLValue.GetInt(dr["USING_STATE"]);
                    string sessSid = SQLValue.GetString(dr["SESSION"]);
                    string appassSid = SQLValue.GetString(dr["APPLY_ASSESSMENT"]);
                    int progressstate = SQLValue.GetInt(dr["PROGRESS_STATE"]);

                    // Debug.Assert only runs in debug builds. Every TESTING_OPEN value read here
                    // is expected as a key, which means it must have come out of the grouped
                    // query.
                    System.Diagnostics.Debug.Assert(dic.ContainsKey(testingopenSID));
                    var testingOpenStatData = dic[testingopenSID];
                    // Each row adds to exactly one counter. A row without a SESSION goes to
                    // QueKCount, and a row with a SESSION and an APPLY_ASSESSMENT whose
                    // PROGRESS_STATE is 已完成 goes to YiWCCount. Any other row with a SESSION goes
                    // to WeiWCCount. For example, 3 rows without a session, 5 finished rows and 2
                    // rows with a session but no APPLY_ASSESSMENT give 3, 5 and 2.
                    if (Identifier.IsNull(sessSid))
                    {
                        testingOpenStatData.QueKCount += 1;
                    }
                    else
                    {
                        if (!Identifier.IsNull(appassSid)
                            && ProgressState.ConvertFromInteger(progressstate) == ProgressState.ProgressStateValue.已完成)
                        {
                            testingOpenStatData.YiWCCount += 1;
                        }
                        else
                        {
                            testingOpenStatData.WeiWCCount += 1;
                        }
                    }
                }
            }
            foreach (var testingOpenStatData in TestingStatDataBundle.TestingOpenStatDatas)
            {
                // This step must run after the counting loop, because it relies on QueKCount and
                // YiWCCount being final. A paused session in which every registered row is absent or
                // finished is reported as completed. For example, with KaoSCount 30 and QueKCount
                // plus YiWCCount 30 it becomes completed, but with 29 it stays paused.
                if (testingOpenStatData.GetState() == Model.Stat.WELSAVIOTestingOpenStatState.StateValue.已暂停
                    && testingOpenStatData.QueKCount + testingOpenStatData.YiWCCount == testingOpenStatData.KaoSCount)
                {
                    testingOpenStatData.SetState(Model.Stat.WELSAVIOTestingOpenStatState.StateValue.已完成);
                }
            }
            return TestingStatDataBundle;
        }
        #endregion NCRECBTTestingRecycleDAO 成员

        #region FuJian
        /// <summary>
        /// Returns the arranged rows of one session as WELSAVIO_BMK columns plus
        /// LOGIN_LAST_COMM_TIME and LAST_SUBMIT_TIME. Because the joins are left joins, rows with
        /// no candidate, registration or session match are still returned, with those columns null.
        /// A candidate with several CBT_TR_SESSS rows in the testing appears once per such row.
        /// </summary>
        public System.Data.DataTable GetAllCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            string sql = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME from (select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t left join CBT_TR_CANDS on t.candidate = CBT_TR_CANDS.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDS.test_code = WELSAVIO_BMK.zkzh left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner";
            // @TESTING appears twice in the SQL, in the inner filter and in the session join, and
            // it is bound once by name.
            var dt = ExecuteDataSetBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                this.Database.AddInParameter(a, "openSid", DbType.String, openSid);
            }).Tables[0];

            return dt;
        }

        /// <summary>
        /// Narrows the GetAllCandidateBySid rows with the same test as the YiWCCount branch of the
        /// report, apart from its SESSION check. A row must have an APPLY_ASSESSMENT, and its
        /// PROGRESS_STATE must equal the integer for 已完成.
        /// </summary>
        public System.Data.DataTable GetOverCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            string sql = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME from (select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t left join CBT_TR_CANDS on t.candidate = CBT_TR_CANDS.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDS.test_code = WELSAVIO_BMK.zkzh left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner where t.APPLY_ASSESSMENT is not null and t.PROGRESS_STATE=@PROGRESS_STATE";
            var dt = ExecuteDataSetBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                this.Database.AddInParameter(a, "openSid", DbType.String, openSid);
                // The completed state is passed as its integer from
                // ProgressState.ConvertToInteger. This is the same mapping the report reads back
                // with ConvertFromInteger.
                this.Database.AddInParameter(a, "PROGRESS_STATE", DbType.Int32, ProgressState.ConvertToInteger(ProgressState.ProgressStateValue.已完成));
            }).Tables[0];

            return dt;
        }

        /// <summary>
        /// Keeps the rows that have an APPLY_ASSESSMENT and whose PROGRESS_STATE differs from 已完成.
        /// Rows without an APPLY_ASSESSMENT are not returned here, although the report counts them
        /// in WeiWCCount when they have a SESSION. Under SQL rules, a null PROGRESS_STATE also
        /// fails the &lt;&gt; test.
        /// </summary>
        public System.Data.DataTable GetNotOverCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            string sql = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME from (select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t left join CBT_TR_CANDS on t.candidate = CBT_TR_CANDS.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDS.test_code = WELSAVIO_BMK.zkzh left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner where t.APPLY_ASSESSMENT is not null and t.PROGRESS_STATE<>@PROGRESS_STATE";
            var dt = ExecuteDataSetBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                this.Database.AddInParameter(a, "openSid", DbType.String, openSid);
                this.Database.AddInParameter(a, "PROGRESS_STATE", DbType.Int32, ProgressState.ConvertToInteger(ProgressState.ProgressStateValue.已完成));
            }).Tables[0];

            return dt;
        }

        /// <summary>
        /// Returns the rows with no SESSION, which are the rows the report counts in QueKCount,
        /// widened by the same left joins as the other tables.
        /// </summary>
        public System.Data.DataTable GetLossCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            string sql = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME from (select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t left join CBT_TR_CANDS on t.candidate = CBT_TR_CANDS.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDS.test_code = WELSAVIO_BMK.zkzh left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner where t.SESSION is null";
            CommandParameterDictionary dic = new CommandParameterDictionary();
            var dt = ExecuteDataSetBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                this.Database.AddInParameter(a, "openSid", DbType.String, openSid);
                this.Database.AddInParameter(a, "PROGRESS_STATE", DbType.Int32, ProgressState.ConvertToInteger(ProgressState.ProgressStateValue.已完成));
            }).Tables[0];

            return dt;
        }

        /// <summary>
        /// Counts the distinct candidates of one session that have at least one row in
        /// WELSAVIO_CBM_MK_CAND_PAPE_RSLS for the same testing, candidate and assessment. A
        /// candidate with results for two assessments counts once. COUNT always returns a number,
        /// so a session with no results gives 0.
        /// </summary>
        public int GetMarkingCandidateCountBySid(string testingSID, string roomSid, string openSid)
        {
            string sql = @"select count(distinct cpr.CANDIDATE) from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf, WELSAVIO_CBM_MK_CAND_PAPE_RSLS cpr  where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and cpr.TESTING=csf.TESTING and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ";
            var count = ExecuteScalarBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                this.Database.AddInParameter(a, "openSid", DbType.String, openSid);
            });

            return Convert.ToInt32(count);
        }

        /// <summary>
        /// Returns the same columns and left joins as GetAllCandidateBySid, with the rows
        /// restricted as described in the query comment below.
        /// </summary>
        public System.Data.DataTable GetMarkingCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            // The inner join to WELSAVIO_CBM_MK_CAND_PAPE_RSLS keeps only arranged rows that have a
            // paper result. This query has no DISTINCT, so a candidate can appear more than once,
            // and the number of rows may exceed the count from GetMarkingCandidateCountBySid.
            string sql = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME from (select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TT_ARRAS arranges, VIEW_CBT_TR_CAND_STATE_FL csf, WELSAVIO_CBM_MK_CAND_PAPE_RSLS cpr  where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and cpr.TESTING=csf.TESTING and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t left join CBT_TR_CANDS on t.candidate = CBT_TR_CANDS.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDS.test_code = WELSAVIO_BMK.zkzh left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner";
            var dt = ExecuteDataSetBySql(sql, (a) =>
            {
                this.Database.AddInParameter(a, "TESTING", DbType.String, testingSID);
                this.Database.AddInParameter(a, "openSid", DbType.String, openSid);
            }).Tables[0];

            return dt;
        }
        #endregion FuJian

    }
}

/*
 * Builds recycle data for one testing: per-session statistics and per-session candidate tables.
 * The report method first loads room and session lookups keyed by SID. It then creates one stat
 * bundle per session from a grouped arrangement count and indexes the bundles by session SID. Next
 * it tallies each arranged candidate's final state into that session's bundle, and finally moves
 * running sessions to complete when the counts add up. The candidate-table methods each run one
 * parameterised query over arrangements, the candidate final-state view, paper results and
 * registration data, and return its first DataTable. They differ only in the filter or join that
 * picks the rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using System.Diagnostics;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;
using System.Data;
using System.Data.Common;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// CBT考试回收工作的数据访问对象。
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingRecycleDAO : EntLibMSSQLDAO, INCRECBTTestingRecycleDAO
    {
        /// <summary>
        /// 根据数据库连接字符串创建MS SQL数据访问对象。
        /// </summary>
        /// <param name="connectionString">数据库连接字符串。</param>
        public EntLibMSSQLNCRECBTTestingRecycleDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Reads every room row of the testing into a Registry keyed by room SID, holding SID, NAME
        /// and CODE as a BasicInfo. The report resolves each stat row's TEST_ROOM through it.
        /// </summary>
        private Registry<BasicInfo> GetRooms(string testingSID)
        {
            Registry<BasicInfo> rooms = new Registry<BasicInfo>();

            string sql_rooms = "select SID,NAME,CODE from WELSAVIO_CBT_TESTING_ROOMS where TESTING=@TESTING";
            DbCommand cmd_room = this.GetSqlStringCommand(Database, sql_rooms);
            Database.AddInParameter(cmd_room, "TESTING", DbType.String,
                        testingSID);

            // The reader is disposed once the loop ends, before the registry is returned, so no
            // open reader outlives the method.
            using (IDataReader dr = this.Database.ExecuteReader(cmd_room))
            {
                while (dr.Read())
                {
                    BasicInfo room = new BasicInfo(
                            TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["SID"]),
                            TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["NAME"]),
                            TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["CODE"]));
                    rooms.Regist(room.ID, room);
                }
            }
            return rooms;
        }

        /// <summary>
        /// Same pattern as GetRooms, but for sessions. The third BasicInfo value here is BATCH,
        /// where rooms store CODE, so that slot means different things in the two registries.
        /// </summary>
        private Registry<BasicInfo> GetOpens(string testingSID)
        {
            Registry<BasicInfo> opens = new Registry<BasicInfo>();
            string sql_rooms = "select SID,NAME,BATCH from WELSAVIO_CBT_TESTING_OPENS where TESTING=@TESTING";
            DbCommand cmd_opens = this.GetSqlStringCommand(Database, sql_rooms);
            Database.AddInParameter(cmd_opens, "TESTING", DbType.String,
                        testingSID);

            using (IDataReader dr = this.Database.ExecuteReader(cmd_opens))
            {
                while (dr.Read())
                {
                    BasicInfo open = new BasicInfo(
                            TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["SID"]),
                            TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["NAME"]),
                            TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["BATCH"]));
                    opens.Regist(open.ID, open);
                }
            }
            return opens;
        }

        #region INCRECBTTestingRecycleDAO 成员

        /// <summary>
        /// Order matters: bundles must all exist before the dictionary is built, counts must all be
        /// tallied before the promotion loop, and the lookups must be loaded before any bundle is
        /// filled. An empty or whitespace testingOpenSID reports every session of the testing;
        /// otherwise only that session is reported.
        /// </summary>
        public WELSAVIOTestingStatDataBundle GetRecycleTestingReportData(string testingSID, string testingOpenSID = "")
        {
            WELSAVIOTestingStatDataBundle bundle = new WELSAVIOTestingStatDataBundle();
            Registry<BasicInfo> rooms = GetRooms(testingSID);
            Registry<BasicInfo> opens = GetOpens(testingSID);

            string sql = string.Empty;
            DbCommand cmd = null;
            // With a session SID, the inner aggregate is already limited to that session and the
            // outer join checks it again. Without one, the inner query groups arrangements for all
            // sessions, and only the outer TESTING=@TESTING keeps this testing's rows.
            if (!string.IsNullOrWhiteSpace(testingOpenSID))
            {
                // The inner query counts arrangement rows per testing, room and session as
                // KaoSCount, and the outer join adds that session's USING_STATE. A session with no
                // arrangements produces no row, so it gets no bundle and does not appear in the
                // report.
                sql = @"select temp.*,WELSAVIO_CBT_TESTING_OPENS.USING_STATE from (select opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN,COUNT(*) as 'KaoSCount' from WELSAVIO_CBT_TESTING_ARRANGES arranges,WELSAVIO_CBT_TESTING_OPENS opens where arranges.TESTING_OPEN=opens.SID and opens.SID=@OPENSID " +
                " group by opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN) temp,WELSAVIO_CBT_TESTING_OPENS where temp.TESTING=WELSAVIO_CBT_TESTING_OPENS.TESTING and temp.TESTING_OPEN=WELSAVIO_CBT_TESTING_OPENS.SID and temp.TESTING=@TESTING and WELSAVIO_CBT_TESTING_OPENS.SID=@OPENSID";
                cmd = this.GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String,
                        testingSID); Database.AddInParameter(cmd, "OPENSID", DbType.String,
                        testingOpenSID);
            }
            else
            {
                sql = @"select temp.*,WELSAVIO_CBT_TESTING_OPENS.USING_STATE from (select opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN,COUNT(*) as 'KaoSCount' from WELSAVIO_CBT_TESTING_ARRANGES arranges,WELSAVIO_CBT_TESTING_OPENS opens where arranges.TESTING_OPEN=opens.SID " +
                " group by opens.TESTING,opens.TEST_ROOM,arranges.TESTING_OPEN) temp,WELSAVIO_CBT_TESTING_OPENS where temp.TESTING=WELSAVIO_CBT_TESTING_OPENS.TESTING and temp.TESTING_OPEN=WELSAVIO_CBT_TESTING_OPENS.SID and temp.TESTING=@TESTING";
                cmd = this.GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String,
                        testingSID);
            }
            //填充基础数据
            using (IDataReader dr = this.Database.ExecuteReader(cmd))
            {
                // Each result row becomes one bundle, with its room and session info resolved from
                // the two registries loaded at the start.
                while (dr.Read())
                {
                    string roomSid = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["TEST_ROOM"]);
                    string openSid = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["TESTING_OPEN"]);
                    int state = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetInt(dr["USING_STATE"]);
                    WELSAVIOTestingOpenStatDataBundle data = new WELSAVIOTestingOpenStatDataBundle();
                    data.TestRoomInfo = rooms.GetRegistObj(roomSid);
                    data.TestingOpenInfo = opens.GetRegistObj(openSid);
                    data.KaoSCount = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetInt(dr["KaoSCount"]);
                    // UsingNotReady maps to Ready and UsingNotFinished maps to Running. Any other
                    // using state leaves the bundle in whatever state a new bundle starts with, so
                    // the promotion loop below never changes it.
                    switch (UsingState.ConvertFromInteger(state))
                    {
                        case UsingState.UsingStateValue.UsingNotReady:
                            data.SetState(WELSAVIOTestingOpenStatState.StateValue.Ready);
                            break;
                        case UsingState.UsingStateValue.UsingNotFinished:
                            data.SetState(WELSAVIOTestingOpenStatState.StateValue.Running);
                            break;
                        default:
                            break;
                    }
                    bundle.TestingOpenStatDatas.Add(data);
                }
            }

            // Built only after every bundle has been added. The tally below finds a row's bundle
            // by looking up the row's TESTING_OPEN value in this dictionary.
            Dictionary<string, WELSAVIOTestingOpenStatDataBundle> opensDic = bundle.ToDictionary();

            //填充各开考批次考试进度数据
            if (!string.IsNullOrWhiteSpace(testingOpenSID))
            {
                // Pairs each arrangement with its candidate's final-state row on testing,
                // candidate and assessment. This gives one row per arranged candidate and
                // assessment, carrying its session, applied assessment and progress state.
                sql = @"select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf" +
                    " where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and arranges.TESTING_OPEN=@OPENSID";
                cmd = this.GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String,
                        testingSID);
                Database.AddInParameter(cmd, "OPENSID", DbType.String,
                        testingOpenSID);
            }
            else
            {
                sql = @"select arranges.TESTING_OPEN,csf.* from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf" +
                           " where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING";
                cmd = this.GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String,
                        testingSID);
            }

            using (IDataReader dr = Database.ExecuteReader(cmd))
            {
                while (dr.Read())
                {
                    string openSid = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["TESTING_OPEN"]);
                    // Rows for any other session are skipped whenever a session SID was given,
                    // matching the SQL filter.
                    if (!string.IsNullOrWhiteSpace(testingOpenSID) &&
                        !testingOpenSID.Equals(openSid))
                    {
                        continue;
                    }
                    string testingSid = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["TESTING"]);
                    string assessment = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["ASSESSMENT"]);
                    string candidate = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["CANDIDATE"]);
                    int usingState = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetInt(dr["USING_STATE"]);
                    string session = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["SESSION"]);
                    string applyAss = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetString(dr["APPLY_ASSESSMENT"]);
                    int progressState = TelleRio.SubSystem.CBT.DAL.Util.SQLValue.GetInt(dr["PROGRESS_STATE"]);

                    // The assert only runs in debug builds. In a release build, a session SID with
                    // no bundle makes the indexer below throw KeyNotFoundException.
                    Debug.Assert(opensDic.ContainsKey(openSid));
                    WELSAVIOTestingOpenStatDataBundle openBundle = opensDic[openSid];
                    // Each row adds to exactly one count. No session adds to QueKCount. A session
                    // with an applied assessment whose progress is Completed adds to YiWCCount.
                    // Every other row with a session adds to WeiWCCount. For example, three rows
                    // (no session, completed, session without an applied assessment) give 1, 1 and
                    // 1.
                    if (Identifier.IsNull(session))
                    {
                        openBundle.QueKCount += 1;
                    }
                    else
                    {
                        if (!Identifier.IsNull(applyAss) &&
                            ProgressState.ConvertFromInteger(progressState) == ProgressState.ProgressStateValue.Completed)
                        {
                            openBundle.YiWCCount += 1;
                        }
                        else
                        {
                            openBundle.WeiWCCount += 1;
                        }
                    }
                }
            }
            // Only bundles in the Running state are checked, so Ready bundles, and bundles whose
            // state was never set, keep their state whatever their counts are.
            foreach (WELSAVIOTestingOpenStatDataBundle openBundle in bundle.TestingOpenStatDatas)
            {
                // A running session counts as complete only when every arranged candidate is
                // absent or finished; e.g. KaoSCount 30 with QueKCount plus YiWCCount 30 becomes
                // Complete, while 30 with 29 stays Running.
                if (openBundle.GetState() == WELSAVIOTestingOpenStatState.StateValue.Running &&
                    openBundle.QueKCount + openBundle.YiWCCount == openBundle.KaoSCount)
                {
                    openBundle.SetState(WELSAVIOTestingOpenStatState.StateValue.Complete);
                }
            }
            return bundle;
        }

        #region 改网后的回收核查
        /// <summary>
        /// 获取所有的人员信息
        /// </summary>
        public DataTable GetAllCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            // Inner query t limits arrangements to the given session and left-joins paper results,
            // so candidates with no result keep a null paperResultSid. The outer left joins add
            // the candidate record, the registration row matched by test code, the sessions the
            // candidate created in this testing, and the applied-assessment view. A candidate
            // missing any of these still appears, but several matching sessions or registration
            // rows repeat that candidate's row.
            string sql_candidate = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME,EMFS,paperResultSid,CBT_TR_CANDIDATES.CANDIDATE_SID from (select arranges.TESTING_OPEN,csf.*,EMFS,cpr.SID paperResultSid from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf left join WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cpr " +
                                    " on cpr.TESTING=csf.TESTING and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t" +
                                    " left join CBT_TR_CANDIDATES on t.candidate = CBT_TR_CANDIDATES.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDIDATES.test_code = WELSAVIO_BMK.zkzh" +
                                    " left join CBT_TR_SESSIONS" +
                                    " on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING" +
                                    " left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner";
            DbCommand cmd = this.GetSqlStringCommand(Database, sql_candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String,
                        testingSID);
            Database.AddInParameter(cmd, "openSid", DbType.String, openSid);
            DataSet ds = Database.ExecuteDataSet(cmd);
            // The query yields one result set, so only the first table of the DataSet is returned.
            return ds.Tables[0];
        }

        /// <summary>
        /// 获取所有已完成的人员信息
        /// </summary>
        public DataTable GetOverCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            // Uses the same joins, filtered to rows with an applied assessment whose progress
            // equals the integer for Completed. This is the same test the report uses to add to
            // YiWCCount.
            string sql_candidate = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME,EMFS,paperResultSid,CBT_TR_CANDIDATES.CANDIDATE_SID from (select arranges.TESTING_OPEN,csf.*,EMFS,cpr.SID paperResultSid from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf left join WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cpr " +
                                    " on cpr.TESTING=csf.TESTING and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t" +
                                    " left join CBT_TR_CANDIDATES on t.candidate = CBT_TR_CANDIDATES.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDIDATES.test_code = WELSAVIO_BMK.zkzh" +
                                    " left join CBT_TR_SESSIONS" +
                                    " on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING" +
                                    " left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner" +
                                    " where t.APPLY_ASSESSMENT is not null and t.PROGRESS_STATE=@PROGRESS_STATE";
            DbCommand cmd = this.GetSqlStringCommand(Database, sql_candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(cmd, "openSid", DbType.String, openSid);
            Database.AddInParameter(cmd, "PROGRESS_STATE", DbType.Int32, ProgressState.ConvertToInteger(ProgressState.ProgressStateValue.Completed));

            DataSet ds = Database.ExecuteDataSet(cmd);
            return ds.Tables[0];
        }
        /// <summary>
        /// 获取所有未完成的人员信息
        /// </summary>
        public DataTable GetNotOverCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            // Also selects t.PROGRESS_STATE and keeps rows with an applied assessment whose
            // progress differs from Completed. Under SQL comparison rules, a null PROGRESS_STATE
            // fails the <> test, so those rows are left out. This set is not the same as
            // WeiWCCount, which also takes rows that have a session but no applied assessment.
            string sql_candidate = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME,t.PROGRESS_STATE,EMFS,paperResultSid ,CBT_TR_CANDIDATES.CANDIDATE_SID from (select arranges.TESTING_OPEN,csf.*,EMFS,cpr.SID paperResultSid from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf left join WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cpr " +
                                    " on cpr.TESTING=csf.TESTING and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t" +
                                    " left join CBT_TR_CANDIDATES on t.candidate = CBT_TR_CANDIDATES.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDIDATES.test_code = WELSAVIO_BMK.zkzh" +
                                    " left join CBT_TR_SESSIONS" +
                                    " on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING" +
                                    " left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner" +
                                    " where t.APPLY_ASSESSMENT is not null and t.PROGRESS_STATE<>@PROGRESS_STATE";

            DbCommand cmd = this.GetSqlStringCommand(Database, sql_candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(cmd, "openSid", DbType.String, openSid);
            Database.AddInParameter(cmd, "PROGRESS_STATE", DbType.Int32, ProgressState.ConvertToInteger(ProgressState.ProgressStateValue.Completed));

            DataSet ds = Database.ExecuteDataSet(cmd);
            return ds.Tables[0];
        }

        public DataTable GetLossCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            // Keeps only rows with a null session, the same condition the report uses to add to
            // QueKCount.
            string sql_candidate = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME,EMFS,paperResultSid,CBT_TR_CANDIDATES.CANDIDATE_SID from (select arranges.TESTING_OPEN,csf.*,EMFS,cpr.SID paperResultSid from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf left join WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cpr " +
                                    " on cpr.TESTING=csf.TESTING and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t" +
                                    " left join CBT_TR_CANDIDATES on t.candidate = CBT_TR_CANDIDATES.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDIDATES.test_code = WELSAVIO_BMK.zkzh" +
                                    " left join CBT_TR_SESSIONS" +
                                    " on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING" +
                                    " left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner where t.SESSION is null";

            CommandParameterDictionary parameter = new CommandParameterDictionary();
            DbCommand cmd = this.GetSqlStringCommand(Database, sql_candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(cmd, "openSid", DbType.String, openSid);
            Database.AddInParameter(cmd, "PROGRESS_STATE", DbType.Int32, ProgressState.ConvertToInteger(ProgressState.ProgressStateValue.Completed));

            DataSet ds = Database.ExecuteDataSet(cmd);
            return ds.Tables[0];
        }
        /// <summary>
        /// 获取已成功传输到阅卷系统的人数
        /// </summary>
        public int GetMarkingCandidateCountBySid(string testingSID, string roomSid, string openSid)
        {
            // Paper results are inner-joined here, so only candidates with at least one result for
            // a matching assessment are counted. The distinct means a candidate with results for
            // two assessments counts as 1.
            string sql_candidate = @"select count(distinct cpr.CANDIDATE) from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cpr " +
                                    " where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and cpr.TESTING=csf.TESTING " +
                                    "and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ";

            DbCommand cmd = this.GetSqlStringCommand(Database, sql_candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(cmd, "openSid", DbType.String, openSid);
            // COUNT always returns one row, so the result is 0 when nothing matches.
            return Convert.ToInt32(Database.ExecuteScalar(cmd));
        }
        /// <summary>
        /// 获取所有已经传输到阅卷系统的数据
        /// </summary>
        public DataTable GetMarkingCandidateBySid(string testingSID, string roomSid, string openSid)
        {
            // Unlike GetAllCandidateBySid, paper results are inner-joined, so only candidates with
            // a result appear. There is one row per result, not per distinct candidate, so the row
            // count can exceed GetMarkingCandidateCountBySid when a candidate has results for
            // several assessments.
            string sql_candidate = @"select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME,EMFS,paperResultSid,CBT_TR_CANDIDATES.CANDIDATE_SID from (select arranges.TESTING_OPEN,csf.*,EMFS,cpr.SID paperResultSid from WELSAVIO_CBT_TESTING_ARRANGES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS cpr " +
                                    " where arranges.TESTING=csf.TESTING and arranges.TESTING_CANDIDATE=csf.CANDIDATE and arranges.TESTING_ASSESSMENT=csf.ASSESSMENT and cpr.TESTING=csf.TESTING " +
                                    "and cpr.CANDIDATE=csf.CANDIDATE and cpr.ASSESSMENT=csf.ASSESSMENT and csf.TESTING=@TESTING and testing_open=@openSid ) t" +
                                    " left join CBT_TR_CANDIDATES on t.candidate = CBT_TR_CANDIDATES.CANDIDATE_SID left join WELSAVIO_BMK on CBT_TR_CANDIDATES.test_code = WELSAVIO_BMK.zkzh" +
                                    " left join CBT_TR_SESSIONS" +
                                    " on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING" +
                                    " left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner";

            DbCommand cmd = this.GetSqlStringCommand(Database, sql_candidate);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(cmd, "openSid", DbType.String, openSid);
            DataSet ds = Database.ExecuteDataSet(cmd);
            return ds.Tables[0];
        }
        #endregion
        #endregion
    }
}

/*
 * Builds recycle-progress reports for one testing from a SQLite database. Each report pairs a
 * headcount per group from welsavio_bmk with candidate-state counts from a join of welsavio_bmk,
 * CBT_TR_CANDS and the VIEW_CBT_TR_CAND_STATE_FL view. Groups are cut out of zkzh by position:
 * characters 5–6 for province and 5–10 for test center, with sjkch and sjpc aliased as room and
 * pc. The DataTable methods run a grouped count, append three zero-default counter columns and
 * fill them from a second grouped query, while GetRecycleTestingReportData tallies into bundles in
 * C#. Two further methods page and count candidates through a caller-supplied filter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Common;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;
using TALVEVEX.WELSAVIO.CBT.Model.Physical;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using System.Data.SqlClient;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Diagnostics;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Base;
using TelleRio.Infrastructure.DataType;
using TelleRio.Infrastructure.DataType.Key;
using TelleRio.Biz.DataField;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteNCRECBTTestingRecycleCombinDAO : EntLibSQLiteDAO, INCRECBTTestingRecycleCombinDAO
    {
        #region WELSAVIO

        /// <summary>
        /// The connection string is handed unchanged to EntLibSQLiteDAO, which supplies
        /// ExecuteReaderBySql, ExecuteDataSetBySql, ExecuteScalarBySql and Database.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingRecycleCombinDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Works in two passes over the same testing: the first creates one
        /// WELSAVIOTestingOpenStatDataBundle per center/room/pc group with its row count, and the
        /// second walks joined candidate rows and increments one of three counters on the matching
        /// bundle.
        /// </summary>
        public WELSAVIOTestingStatDataBundle GetRecycleTestingReportData(string testingSID)
        {
            WELSAVIOTestingStatDataBundle result=new WELSAVIOTestingStatDataBundle ();

            String sql = null;
            // Adding 0 makes SQLite treat the text as a number, so grouping and ordering are
            // numeric. If characters 5–10 of a zkzh are "012345", center becomes 12345, and room
            // values "03" and "3" fall into the same group.
            sql = "select (substr(zkzh,5,6)+0) as center,(0+sjkch) as room,(0+sjpc) as pc,count(*) as KaoSCount "
                + "from welsavio_bmk "
                + " where TESTING=@TESTING "
                + "group by (substr(zkzh,5,6)+0),sjkch+0,sjpc+0 "
                + "order by substr(zkzh,5,6)+0,sjkch+0,sjpc+0;"
            ;

            // Registries keyed by "center", "center&room" and "center&room&pc" ensure each
            // distinct center, room or pc gets one BasicInfo, shared by every bundle that refers
            // to it.
            Registry<BasicInfo> testCenterRegistry = new Registry<BasicInfo>();
            Registry<BasicInfo> testRoomRegistry = new Registry<BasicInfo>();
            Registry<BasicInfo> testingOpenRegistry = new Registry<BasicInfo>();

            using (IDataReader dr = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }))
            {
                while (dr.Read())
                {
                    Int32 testCenterCode = SQLValue.GetInt(dr["center"]);
                    Int32 testRoomCode = SQLValue.GetInt(dr["room"]);
                    Int32 testRoom_TestBatchCode = SQLValue.GetInt(dr["pc"]);

                    // Rows arrive ordered by center, room and pc, but the Exists checks, not the
                    // order, prevent duplicate registration. The room and pc keys include their
                    // parent codes, so room 3 in two different centers yields two separate
                    // entries.
                    if (!testCenterRegistry.Exists(testCenterCode.ToString()))
                    {
                        testCenterRegistry.Regist(
                            testCenterCode.ToString(),
                            new BasicInfo(
                                testCenterCode.ToString(),
                                String.Format("考点({0})", testCenterCode),
                                testCenterCode.ToString()
                            )
                        );
                    }
                    if (!testRoomRegistry.Exists(testCenterCode.ToString() + "" + "&" + testRoomCode.ToString()))
                    {
                        testRoomRegistry.Regist(
                            testCenterCode.ToString() + "" + "&" + testRoomCode.ToString(),
                            new BasicInfo(
                                testCenterCode.ToString() + "" + "&" + testRoomCode.ToString(),
                                String.Format("考场({0})", testRoomCode),
                                testRoomCode.ToString()
                            )
                        );
                    }
                    if (!testingOpenRegistry.Exists(testCenterCode.ToString() + "" + "&" + testRoomCode.ToString() + "" + "&" + testRoom_TestBatchCode.ToString()))
                    {
                        testingOpenRegistry.Regist(
                            testCenterCode.ToString() + "" + "&" + testRoomCode.ToString() + "" + "&" + testRoom_TestBatchCode.ToString(),
                            new BasicInfo(
                                testCenterCode.ToString() + "" + "&" + testRoomCode.ToString() + "" + "&" + testRoom_TestBatchCode.ToString(),
                                String.Format("批次({0})", testRoom_TestBatchCode),
                                testRoom_TestBatchCode.ToString()
                            )
                        );
                    }

                    // One bundle is created per grouped row, and KaoSCount is that group's row
                    // count in welsavio_bmk.
                    WELSAVIOTestingOpenStatDataBundle testingOpenStatData = new WELSAVIOTestingOpenStatDataBundle();
                    testingOpenStatData.TestCenterInfo = testCenterRegistry.GetRegistObj(testCenterCode.ToString());
                    testingOpenStatData.TestRoomInfo = testRoomRegistry.GetRegistObj(testCenterCode.ToString() + "" + "&" + testRoomCode.ToString());
                    testingOpenStatData.TestingOpenInfo = testingOpenRegistry.GetRegistObj(testCenterCode.ToString() + "" + "&" + testRoomCode.ToString() + "" + "&" + testRoom_TestBatchCode.ToString());

                    testingOpenStatData.KaoSCount = SQLValue.GetInt(dr["KaoSCount"]);

                    result.TestingOpenStatDatas.Add(testingOpenStatData);
                }
            }

            // The second pass finds bundles through this dictionary, so its keys must match the
            // string built below from zkzh, sjkch and sjpc.
            Dictionary<string, WELSAVIOTestingOpenStatDataBundle> pcKeyTestingOpenStatDataDict =  result.ToDictionary();

            // Inner joins mean a welsavio_bmk row with no matching CBT_TR_CANDS row or state-view
            // row is counted in KaoSCount but in none of the three counters below.
            sql = "select welsavio_bmk.sjkch as sjkch,welsavio_bmk.sjpc as sjpc,arranges.test_code as test_code,csf.* "
                + "from welsavio_bmk, CBT_TR_CANDS arranges, VIEW_CBT_TR_CAND_STATE_FL csf "
                + "where arranges.TESTING=csf.TESTING and arranges.CANDIDATE_SID=csf.CANDIDATE and arranges.testing=@TESTING and welsavio_bmk.testing=@TESTING and welsavio_bmk.zkzh=arranges.test_code;"
                ;
                using (IDataReader dr = ExecuteReaderBySql(sql, delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                }))
                {
                    // Substring(4, 6) is zero-based and covers the same characters as SQL
                    // substr(zkzh,5,6). Unlike the first pass, this center text is not turned into
                    // a number, whereas sjkch and sjpc are passed through GetInt before forming
                    // the key.
                    while (dr.Read())
                    {
                        //welsavio_bmk
                        String dm_zkzh = SQLValue.GetString(dr["test_code"]).Substring(4, 6);
                        String dm_sjkch = SQLValue.GetInt(dr["sjkch"]).ToString();
                        String dm_sjpc = SQLValue.GetInt(dr["sjpc"]).ToString();
                        String keyStr = dm_zkzh + "&" + dm_sjkch + "&" + dm_sjpc;

                        //state info
                        String testingSID_inDB = SQLValue.GetString(dr["TESTING"]);
                        String sessionSID_inDB = SQLValue.GetString(dr["SESSION"]);
                        String applyAssesSID_inDB = SQLValue.GetString(dr["APPLY_ASSESSMENT"]);
                        Int32 progressState_inDB = SQLValue.GetInt(dr["PROGRESS_STATE"]);

                        // The assertion runs only in debug builds. In other builds a key with no
                        // bundle makes the indexer throw KeyNotFoundException.
                        Debug.Assert (pcKeyTestingOpenStatDataDict.ContainsKey (keyStr));
                        WELSAVIOTestingOpenStatDataBundle testingOpenStatData = pcKeyTestingOpenStatDataDict[keyStr];

                        // Each candidate row lands in exactly one counter. With no session it
                        // counts in QueKCount. With a session, it counts in YiWCCount only if it
                        // has an APPLY_ASSESSMENT and a PS_Completed progress state, and otherwise
                        // in WeiWCCount.
                        if (Identifier.IsNull(sessionSID_inDB))
                        {
                            testingOpenStatData.QueKCount += 1;
                        }
                        else
                        {
                            if (!Identifier.IsNull(applyAssesSID_inDB) &&
                                ProgressState.ConvertFromInteger(progressState_inDB) == ProgressState.PS_Completed)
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

            return result;
        }
        /// <summary>
        /// Same report per province, returned as a DataTable. Province is characters 5–6 of zkzh
        /// read as a number, so "07" appears as 7.
        /// </summary>
        public DataTable GetRecycleTestingReportDataByTALVEVEX(string testingSID)
        {
            String sql = null;
            sql = "select (substr(zkzh,5,2)+0) as province,count(*) as KaoSCount "
                + "from welsavio_bmk "
                + "where TESTING=@TESTING "
                + "group by (0+substr(zkzh,5,2)) "
                + "order by (0+substr(zkzh,5,2))"
            ;

            DataTable dt = ExecuteDataSetBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }).Tables[0];
            // The counters default to 0, so a province with no row from the second query still
            // reports zeros instead of DBNull.
            DataColumn QueKCountColumn = new DataColumn("QueKCount", typeof(Int32));
            QueKCountColumn.DefaultValue = 0;
            DataColumn YiWCCountColumn = new DataColumn("YiWCCount", typeof(Int32));
            YiWCCountColumn.DefaultValue = 0;
            DataColumn WeiWCCountColumn = new DataColumn("WeiWCCount", typeof(Int32));
            WeiWCCountColumn.DefaultValue = 0;
            dt.Columns.Add(QueKCountColumn);
            dt.Columns.Add(YiWCCountColumn);
            dt.Columns.Add(WeiWCCountColumn);

            // count() counts only non-null values, so each CASE that yields 1 or null acts as a
            // conditional count. A row with a NULL PROGRESS_STATE fails PROGRESS_STATE!=2 and is
            // left out of WeiWCCount. YiWCCount also requires an APPLY_ASSESSMENT, while
            // WeiWCCount does not.
            sql = 
                "select (0+substr(zkzh,5,2)) as province," +
                    "count(case when session is not null then null else 1 end) as QueKCount, " +
                    "count(case when session is not null and APPLY_ASSESSMENT is not null and PROGRESS_STATE=2 then 1 else null end) as YiWCCount  ," +
                    "count(case when session is not null and PROGRESS_STATE!=2 then 1 else null end) as WeiWCCount " +
                "from welsavio_bmk, CBT_TR_CANDS arranges, VIEW_CBT_TR_CAND_STATE_FL csf " +
                "where arranges.TESTING=csf.TESTING and arranges.CANDIDATE_SID=csf.CANDIDATE and arranges.testing=@TESTING and welsavio_bmk.testing=@TESTING and welsavio_bmk.zkzh=arranges.test_code " +
                "group by (0+substr(zkzh,5,2))"
            ;
            using (IDataReader dr = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }))
            {
                while (dr.Read())
                {
                    // Each result row must have a matching province row from the first query, or
                    // indexing [0] on the empty Select result throws. The value is embedded in the
                    // filter as quoted text and compared against the numeric province column.
                    DataRow dRow = (dt.Select("province='" + SQLValue.GetString(dr["province"]) + "'"))[0];
                    dRow["QueKCount"] = SQLValue.GetInt(dr["QueKCount"]);
                    dRow["YiWCCount"] = SQLValue.GetInt(dr["YiWCCount"]);
                    dRow["WeiWCCount"] = SQLValue.GetInt(dr["WeiWCCount"]);
                }
            }

            return dt;
        }
        /// <summary>
        /// The provinceCode parameter is compared with the raw two-character substring, so it must
        /// match the stored text, for example "07" rather than "7". Rows are grouped by
        /// six-character center code.
        /// </summary>
        public DataTable GetRecycleTestingReportDataByProvince(string testingSID, string provinceCode)
        {
            String sql = null;
            sql = "select (0+substr(zkzh,5,6)) as center,count(*) as KaoSCount "
                + "from welsavio_bmk "
                + "where TESTING=@TESTING and substr(zkzh,5,2)=@provinceCode "
                + "group by (0+substr(zkzh,5,6)) "
                + "order by (0+substr(zkzh,5,6))"
            ;

            DataTable dt = ExecuteDataSetBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                Database.AddInParameter(command, "provinceCode", DbType.String, provinceCode);
            }).Tables[0];
            DataColumn QueKCountColumn = new DataColumn("QueKCount", typeof(Int32));
            QueKCountColumn.DefaultValue = 0;
            DataColumn YiWCCountColumn = new DataColumn("YiWCCount", typeof(Int32));
            YiWCCountColumn.DefaultValue = 0;
            DataColumn WeiWCCountColumn = new DataColumn("WeiWCCount", typeof(Int32));
            WeiWCCountColumn.DefaultValue = 0;
            dt.Columns.Add(QueKCountColumn);
            dt.Columns.Add(YiWCCountColumn);
            dt.Columns.Add(WeiWCCountColumn);

            // The join repeats the province condition against welsavio_bmk.zkzh, so the counts
            // cover the same centers as the headcount query.
            sql =
                "select (0+substr(welsavio_bmk.zkzh,5,6)) as center," +
                    "count(case when session is not null then null else 1 end) as QueKCount, " +
                    "count(case when session is not null and APPLY_ASSESSMENT is not null and PROGRESS_STATE=2 then 1 else null end) as YiWCCount  ," +
                    "count(case when session is not null and PROGRESS_STATE!=2 then 1 else null end) as WeiWCCount " +
                "from welsavio_bmk, CBT_TR_CANDS arranges, VIEW_CBT_TR_CAND_STATE_FL csf " +
                "where arranges.TESTING=csf.TESTING and arranges.CANDIDATE_SID=csf.CANDIDATE and substr(welsavio_bmk.zkzh,5,2)=@provinceCode and arranges.testing=@TESTING and welsavio_bmk.testing=@TESTING and welsavio_bmk.zkzh=arranges.test_code " +
                "group by (0+substr(welsavio_bmk.zkzh,5,6))"
            ;
            using (IDataReader dr = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                Database.AddInParameter(command, "provinceCode", DbType.String, provinceCode);
            }))
            {
                while (dr.Read())
                {
                    // The lookup relies on every center here also appearing in the first result.
                    // If one is missing, [0] throws.
                    DataRow dRow = (dt.Select("center='" + SQLValue.GetString(dr["center"]) + "'"))[0];
                    dRow["QueKCount"] = SQLValue.GetInt(dr["QueKCount"]);
                    dRow["YiWCCount"] = SQLValue.GetInt(dr["YiWCCount"]);
                    dRow["WeiWCCount"] = SQLValue.GetInt(dr["WeiWCCount"]);
                }
            }

            return dt;
        }
        /// <summary>
        /// Breaks one test center down by room and pc. testCenterCode is matched as text against
        /// characters 5–10 of zkzh, so it must keep leading zeros.
        /// </summary>
        public DataTable GetRecycleTestingReportDataByTestCenter(string testingSID, string testCenterCode)
        {
            String sql = null;
            sql = "select (0+sjkch) as room,(0+sjpc) as pc,count(*) as KaoSCount "
                + "from welsavio_bmk "
                + "where TESTING=@TESTING and substr(zkzh,5,6)=@testCenterCode "
                + "group by (0+sjkch),(0+sjpc) "
                + "order by (0+sjkch),(0+sjpc)"
            ;

            DataTable dt = ExecuteDataSetBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                Database.AddInParameter(command, "testCenterCode", DbType.String, testCenterCode);
            }).Tables[0];
            // The counter columns default to 0 so room/pc pairs without joined candidate rows
            // still show zeros.
            DataColumn QueKCountColumn = new DataColumn("QueKCount", typeof(Int32));
            QueKCountColumn.DefaultValue = 0;
            DataColumn YiWCCountColumn = new DataColumn("YiWCCount", typeof(Int32));
            YiWCCountColumn.DefaultValue = 0;
            DataColumn WeiWCCountColumn = new DataColumn("WeiWCCount", typeof(Int32));
            WeiWCCountColumn.DefaultValue = 0;
            dt.Columns.Add(QueKCountColumn);
            dt.Columns.Add(YiWCCountColumn);
            dt.Columns.Add(WeiWCCountColumn);


            sql =
                "select (0+welsavio_bmk.sjkch) as room,(0+welsavio_bmk.sjpc) as pc," +
                    "count(case when session is not null then null else 1 end) as QueKCount, " +
                    "count(case when session is not null and APPLY_ASSESSMENT is not null and PROGRESS_STATE=2 then 1 else null end) as YiWCCount ," +
                    "count(case when session is not null and PROGRESS_STATE!=2 then 1 else null end) as WeiWCCount " +
                "from welsavio_bmk, CBT_TR_CANDS arranges, VIEW_CBT_TR_CAND_STATE_FL csf " +
                "where arranges.TESTING=csf.TESTING and arranges.CANDIDATE_SID=csf.CANDIDATE and substr(welsavio_bmk.zkzh,5,6)=@testCenterCode and arranges.testing=@TESTING and welsavio_bmk.testing=@TESTING and welsavio_bmk.zkzh=arranges.test_code " +
                "group by (0+welsavio_bmk.sjkch),(0+welsavio_bmk.sjpc)"
            ;

            using (IDataReader dr = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                Database.AddInParameter(command, "testCenterCode", DbType.String, testCenterCode);
            }))
            {
                while (dr.Read())
                {
                    // Both room and pc must match to pick the row. The values come through GetInt,
                    // so the filter uses the same numeric forms produced by (0+sjkch) and
                    // (0+sjpc).
                    DataRow dRow = (dt.Select("room='" + SQLValue.GetInt(dr["room"]) + "'" + " and " + "pc='" + SQLValue.GetInt(dr["pc"]) + "'"))[0];
                    dRow["QueKCount"] = SQLValue.GetInt(dr["QueKCount"]);
                    dRow["YiWCCount"] = SQLValue.GetInt(dr["YiWCCount"]);
                    dRow["WeiWCCount"] = SQLValue.GetInt(dr["WeiWCCount"]);
                }
            }

            return dt;
        }

        /// <summary>
        /// Returns one page of welsavio_bmk rows, joined to CBT_TR_CANDS, sessions, assessments and
        /// the state view. The left joins keep candidates that lack any of these rows. sqlFilter is
        /// pasted into the WHERE clause after its placeholders are replaced, so it must be a
        /// complete SQLite boolean expression.
        /// </summary>
        public DataTable GetCandidateByState(String testingSID, String sqlFilter, Dictionary<string, string> paramList, int pageSize, int pageIndex)
        {
            String sql = null;
            sql = null;
            // {@convertint} becomes "(0+", so the filter text must supply the closing parenthesis.
            // Paging is 1-based: with pageSize 20 and pageIndex 3, the offset is 20 × 2 = 40,
            // returning rows 41–60 in the stated sort order.
            sql = "select welsavio_bmk.*,LOGIN_LAST_COMM_TIME,LAST_SUBMIT_TIME from " 
                + "welsavio_bmk "
                + "left join CBT_TR_CANDS on zkzh=test_code and welsavio_bmk.TESTING=@TESTING and CBT_TR_CANDS.TESTING=@TESTING "
                + "left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING "
                + "left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner "
                + "left join VIEW_CBT_TR_CAND_STATE_FL on VIEW_CBT_TR_CAND_STATE_FL.TESTING=@TESTING and CANDIDATE=CANDIDATE_SID "
                + "where " + sqlFilter.Replace("{@substring}", "substr").Replace("{@convertint}","(0+").Replace("{@VIEW_CBT_TESTINGRUN_CANDIDATE_STATE_FINAL}", "VIEW_CBT_TR_CAND_STATE_FL") + " and welsavio_bmk.TESTING=@TESTING "
                + "order by (substr(welsavio_bmk.zkzh,1,10)),(0+welsavio_bmk.sjkch),(0+welsavio_bmk.sjpc),(0+welsavio_bmk.zwh),zkzh "
                + "limit " + pageSize + " offset " + pageSize * (pageIndex - 1)
            ;

            DataSet resultDS = this.ExecuteDataSetBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);

                // Every placeholder used in sqlFilter needs an entry in paramList. The keys "room"
                // and "open" are bound as Int32 and all others as String.
                foreach (KeyValuePair<String, String> paramObj in paramList)
                {
                    if (paramObj.Key.Equals("room") || paramObj.Key.Equals("open"))
                    {
                        Database.AddInParameter(command, paramObj.Key, DbType.Int32, paramObj.Value);
                    }
                    else
                    {
                        Database.AddInParameter(command, paramObj.Key, DbType.String, paramObj.Value);
                    }
                }
            });

            return resultDS.Tables[0];
        }
        /// <summary>
        /// Runs the same joins and filter without ordering or paging, so the total matches the rows
        /// that GetCandidateByState pages through. Callers can use it to work out the page count.
        /// </summary>
        public Int32 GetCandidateCountByState(String testingSID, String sqlFilter, Dictionary<string, string> paramList)
        {
            String sql = null;
            sql = null;
            sql = "select count(*) from "
                + "welsavio_bmk "
                + "left join CBT_TR_CANDS on zkzh=test_code and welsavio_bmk.TESTING=@TESTING and CBT_TR_CANDS.TESTING=@TESTING "
                + "left join CBT_TR_SESSS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSS.TESTING=@TESTING "
                + "left join VIEW_CBT_TR_APPL_ASSES_FL on CBT_TR_SESSS.sid = VIEW_CBT_TR_APPL_ASSES_FL.owner "
                + "left join VIEW_CBT_TR_CAND_STATE_FL on VIEW_CBT_TR_CAND_STATE_FL.TESTING=@TESTING and CANDIDATE=CANDIDATE_SID "
                + "where " + sqlFilter.Replace("{@substring}", "substr").Replace("{@convertint}","(0+").Replace("{@VIEW_CBT_TESTINGRUN_CANDIDATE_STATE_FINAL}", "VIEW_CBT_TR_CAND_STATE_FL") + " and welsavio_bmk.TESTING=@TESTING"
            ;


            // Convert.ToInt32 narrows the scalar count, which SQLite returns as a 64-bit integer.
            Int32 resultCount = Convert.ToInt32(this.ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);

                // Parameter binding mirrors GetCandidateByState, so a filter and paramList pair
                // that works there works here too.
                foreach (KeyValuePair<String, String> paramObj in paramList)
                {
                    if (paramObj.Key.Equals("room") || paramObj.Key.Equals("open"))
                    {
                        Database.AddInParameter(command, paramObj.Key, DbType.Int32, paramObj.Value);
                    }
                    else
                    {
                        Database.AddInParameter(command, paramObj.Key, DbType.String, paramObj.Value);
                    }
                }
            }));

            return resultCount;
        }
        #endregion




    }
}

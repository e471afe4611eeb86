/*
 * Computes collection ("recycle") statistics for one testing and returns paged candidate lists for
 * it, using the registration table welsavio_bmk joined with candidate arrangements and the final
 * candidate-state view. Each report method works in two passes. A first query over welsavio_bmk
 * alone fixes the report rows (by center, room and pc, by province, or by center) and their
 * registrant counts. A second, joined query then adds not-submitted, completed and not-completed
 * counts onto those rows. Every query is bound to one testing through @TESTING, and no state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;

using System.Text;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;
using System.Data;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.Common;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Methods share no fields; each call builds its own commands from the base class's Database
    /// and GetSqlStringCommand.
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingRecycleCombinDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib.EntLibMSSQLDAO, INCRECBTTestingRecycleCombinDAO
    {
        #region 构造函数
        public EntLibMSSQLNCRECBTTestingRecycleCombinDAO(string connectionString)
            : base(connectionString)
        { 
        }
        #endregion

        #region 实现接口
        #region GetRecycleTestingReportData
        /// <summary>
        /// 获取该考试的考试回收情况
        /// </summary>
        /// <param name="testingSID"></param>
        /// <returns></returns>
        public WELSAVIOTestingStatDataBundle GetRecycleTestingReportData(string testingSID)
        {
            // TestingOpenStatDatas receives one bundle per center/room/pc group in the first pass.
            // The second pass then changes those same bundles in place through the dictionary from
            // ToDictionary.
            WELSAVIOTestingStatDataBundle result = new WELSAVIOTestingStatDataBundle();

            // 准备sql语句
            string sql = null;

            // 考试开考次数字典
            Registry<BasicInfo> testCenterDic = new Registry<BasicInfo>();
            Registry<BasicInfo> testRoomDic = new Registry<BasicInfo>();
            Registry<BasicInfo> testingOpenDic = new Registry<BasicInfo>();

            #region 统计开考次数

            // 获得数据
            sql = "select "
                + "convert(int,substring(zkzh,5,6)) as center,"
                + "convert(int,sjkch) as room,"
                + "convert(int,sjpc) as pc,"
                + "count(*) as KaoSCount "
                + "from welsavio_bmk where "
                + "TESTING=@TESTING "
                + "group by convert(int,substring(zkzh,5,6)),convert(int,sjkch),convert(int,sjpc)"
                + "order by convert(int,substring(zkzh,5,6)),convert(int,sjkch),convert(int,sjpc)";
            // SQL substring is 1-based, so substring(zkzh,5,6) takes characters 5 to 10 of zkzh.
            // convert(int, ...) then drops leading zeros, so "010203" becomes 10203. KaoSCount is
            // the number of registration rows in each group, and the order by yields bundles
            // sorted by center, room, then pc.
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);

            // 准备数据传输对象
            WELSAVIOTestingOpenStatDataBundle dataBundle = null;

            // The using block disposes the reader even if building a bundle throws.
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    int center = SQLValue.GetInt(reader["center"]);
                    int room = SQLValue.GetInt(reader["room"]);
                    int pc = SQLValue.GetInt(reader["pc"]);

                    // Registering only when the key is absent means later rows for the same
                    // center, room or pc reuse the entry registered first rather than adding a
                    // duplicate.
                    if (!testCenterDic.Exists(center.ToString()))
                        testCenterDic.Regist(center.ToString(), new BasicInfo(center.ToString(), string.Format("考点({0})",center), center.ToString()));
                    
                    if (!testRoomDic.Exists(center.ToString() + "&" + room.ToString()))
                        testRoomDic.Regist(center.ToString() + "&" + room.ToString(), new BasicInfo(center.ToString() + "&" + room.ToString(), string.Format("考场({0})", room), room.ToString()));

                    if (!testingOpenDic.Exists(center.ToString() + "&" + room.ToString() + "&" + pc.ToString()))
                        testingOpenDic.Regist(center.ToString() + "&" + room.ToString() + "&" + pc.ToString(), new BasicInfo(center.ToString() + "&" + room.ToString() + "&" + pc.ToString(), string.Format("批次({0})", pc), pc.ToString()));
                    
                    // A new bundle is made for every row; because the query groups by all three
                    // values, each row is a distinct center/room/pc group.
                    dataBundle = new WELSAVIOTestingOpenStatDataBundle();
                    dataBundle.TestCenterInfo = testCenterDic.GetRegistObj(center.ToString());
                    dataBundle.TestRoomInfo = testRoomDic.GetRegistObj(center.ToString() + "&" + room.ToString());
                    dataBundle.TestingOpenInfo = testingOpenDic.GetRegistObj(center.ToString() + "&" + room.ToString() + "&" + pc.ToString());
                    dataBundle.KaoSCount = SQLValue.GetInt(reader["KaoSCount"]);

                    result.TestingOpenStatDatas.Add(dataBundle);
                }
            }

            // 获得字典
            Dictionary<string, WELSAVIOTestingOpenStatDataBundle> testingOpenStatInfoDic = result.ToDictionary();

            #endregion

            #region 统计每次开考的未提交人数、已提交未完成测试人数、已完成测试人数
            
            // 获得数据
            sql = "select "
                + "welsavio_bmk.sjkch,"
                + "welsavio_bmk.sjpc,"
                + "arranges.test_code,"
                + "csf.* "
                + "from welsavio_bmk, CBT_TR_CANDIDATES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf where "
                + "arranges.TESTING=csf.TESTING "
                + "and arranges.CANDIDATE_SID=csf.CANDIDATE "
                + "and csf.TESTING=@TESTING "
                + "and welsavio_bmk.testing=@TESTING "
                + "and welsavio_bmk.zkzh=arranges.test_code";
            // This query yields one row per arranged candidate whose test_code equals a zkzh of
            // this testing and who has a row in the final state view. Registrants lacking either
            // join partner produce no row, so they add to none of the three counters below.
            cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // 获得统计数据包对象标识
                    string testCenterCode = SQLValue.GetString(reader["test_code"]).Substring(4,6);
                    // Substring(4,6) is the 0-based form of SQL substring(zkzh,5,6), and test_code
                    // equals zkzh through the join. String.Substring throws
                    // ArgumentOutOfRangeException when test_code is shorter than 10 characters.
                    int room = SQLValue.GetInt(reader["sjkch"]);
                    int pc = SQLValue.GetInt(reader["sjpc"]);
                    // The key is joined with "&" in the same center&room&pc shape that the first
                    // pass used for its registry keys.
                    string dKey = testCenterCode + "&" + room + "&" + pc;

                    // 获得场次信息
                    string testingSID1 = SQLValue.GetString(reader["TESTING"]);
                    string sessionSID1 = SQLValue.GetString(reader["SESSION"]);
                    string apply_assessmentSID1 = SQLValue.GetString(reader["APPLY_ASSESSMENT"]);
                    // Only the progress state is needed below; the TESTING value read above is not
                    // used afterwards.
                    ProgressState.ProgressStateValue progressState = ProgressState.ConvertFromInteger(SQLValue.GetInt(reader["PROGRESS_STATE"]));
                    // Debug.Assert runs only in debug builds; in a release build a missing key
                    // surfaces as a KeyNotFoundException from the indexer below.
                    Debug.Assert(testingOpenStatInfoDic.ContainsKey(dKey));

                    // 获得统计数据对象
                    dataBundle = testingOpenStatInfoDic[dKey];

                    // Each row adds exactly one to one counter. No session goes to QueKCount. A
                    // session plus an assessment plus CLOSED goes to YiWCCount. Any other row with
                    // a session, for example one with an assessment but a different state, goes to
                    // WeiWCCount.
                    if (Identifier.IsNull(sessionSID1))
                    {// 未提交
                        dataBundle.QueKCount += 1;
                    }
                    else
                    {
                        if (!Identifier.IsNull(apply_assessmentSID1)
                            && progressState == ProgressState.ProgressStateValue.CLOSED)
                        {// 已完成测试
                            dataBundle.YiWCCount += 1;
                        }
                        else
                        {// 未完成测试
                            dataBundle.WeiWCCount += 1;
                        }
                        
                    }
                }
            }

            #endregion

            // 返回结果
            return result;
        }
        #endregion

        #region GetRecycleTestingReportDataByTALVEVEX
        /// <summary>
        /// 按照省显示考试回收情况
        /// </summary>
        /// <param name="testingSID"></param>
        public DataTable GetRecycleTestingReportDataByTALVEVEX(string testingSID)
        {
            #region 生成数据骨架
            // The skeleton has one row per province, taken from characters 5 and 6 of zkzh, which
            // are the first two characters of the center code. For example, center characters
            // "010203" give province 1.
            string sql = "select "
                + "convert(int,substring(zkzh,5,2)) as province,"
                + "count(*) as KaoSCount "
                + "from welsavio_bmk where "
                + "TESTING=@TESTING "
                + "group by convert(int,substring(zkzh,5,2)) "
                + "order by convert(int,substring(zkzh,5,2))";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            // Tables[0] holds the single result set of the grouping query.
            DataTable dt = base.Database.ExecuteDataSet(cmd).Tables[0];

            // A default of 0 lets provinces that receive no joined row report zeros instead of
            // DBNull.
            DataColumn col0 = new DataColumn("QueKCount", typeof(Int32));
            col0.DefaultValue = 0;
            DataColumn col1 = new DataColumn("YiWCCount", typeof(Int32));
            col1.DefaultValue = 0;
            DataColumn col2 = new DataColumn("WeiWCCount", typeof(Int32));
            col2.DefaultValue = 0;

            // Adding a column that has a DefaultValue to a table that already has rows fills those
            // rows with the default.
            dt.Columns.Add(col0);
            dt.Columns.Add(col1);
            dt.Columns.Add(col2);
            #endregion

            #region 装配数据
            // COUNT skips nulls, so "case when session is not null then null else 1 end" counts
            // only rows whose session is null. The other two counts likewise count only rows that
            // meet their condition. Rows come from the same three-table join as the first report
            // method.
            sql = "select convert(int,substring(zkzh,5,2)) as province,"
                    + "count(case when session is not null then null else 1 end) as QueKCount, "
                    + "count(case when session is not null and APPLY_ASSESSMENT is not null and PROGRESS_STATE=2 then 1 else null end) as YiWCCount  "
                    + ",count(case when session is not null and PROGRESS_STATE!=2 then 1 else null end) as WeiWCCount "
                    + "from welsavio_bmk, CBT_TR_CANDIDATES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf where "
                    + "arranges.TESTING=csf.TESTING "
                    + "and arranges.CANDIDATE_SID=csf.CANDIDATE "
                    + "and csf.TESTING=@TESTING "
                    + "and welsavio_bmk.testing=@TESTING "
                    + "and welsavio_bmk.zkzh=arranges.test_code "
                    + "group by convert(int,substring(zkzh,5,2))";
            cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // Every joined row comes from welsavio_bmk rows of the same testing, so its
                    // province is already in the skeleton. Indexing [0] therefore finds a row, and
                    // the counts overwrite its zero defaults.
                    DataRow dr = dt.Select("province='" + SQLValue.GetString(reader["province"]) + "'")[0];
                    dr["QueKCount"] = SQLValue.GetInt(reader["QueKCount"]);
                    dr["YiWCCount"] = SQLValue.GetInt(reader["YiWCCount"]);
                    dr["WeiWCCount"] = SQLValue.GetInt(reader["WeiWCCount"]);
                }
            }
            #endregion

            // The table holds province, KaoSCount, QueKCount, YiWCCount and WeiWCCount, ordered by
            // province from the skeleton query.
            return dt;
        }
        #endregion

        #region GetRecycleTestingReportDataByProvince
        /// <summary>
        /// 按照考点显示考试回收情况
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="provinceCode"></param>
        public DataTable GetRecycleTestingReportDataByProvince(string testingSID, string provinceCode)
        {
            #region 生成数据骨架
            // The filter compares the raw two characters of zkzh as text. provinceCode must
            // therefore match them exactly, including any leading zero ("01", not "1"), even
            // though the output center column holds integers.
            string sql = "select "
                + "convert(int,substring(zkzh,5,6)) as center,"
                + "count(*) as KaoSCount "
                + "from welsavio_bmk where "
                + "TESTING=@TESTING "
                + "and substring(zkzh,5,2)=@provinceCode "
                + "group by convert(int,substring(zkzh,5,6)) "
                + "order by convert(int,substring(zkzh,5,6))";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            // Both parameters are bound as strings, and @TESTING is used twice in the second query
            // below, with a single binding.
            base.Database.AddInParameter(cmd, "provinceCode", DbType.String, provinceCode);
            DataTable dt = base.Database.ExecuteDataSet(cmd).Tables[0];

            DataColumn col0 = new DataColumn("QueKCount", typeof(Int32));
            col0.DefaultValue = 0;
            DataColumn col1 = new DataColumn("YiWCCount", typeof(Int32));
            col1.DefaultValue = 0;
            DataColumn col2 = new DataColumn("WeiWCCount", typeof(Int32));
            col2.DefaultValue = 0;

            dt.Columns.Add(col0);
            dt.Columns.Add(col1);
            dt.Columns.Add(col2);
            #endregion

            #region 装配数据
            // These are the same three counts as the province report, grouped per center within
            // the province. zkzh is qualified with welsavio_bmk here because the joined tables are
            // in scope.
            sql = "select "
                + "convert(int,substring(welsavio_bmk.zkzh,5,6)) as center,"
                + "count(case when session is not null then null else 1 end) as QueKCount, "
                + "count(case when session is not null and APPLY_ASSESSMENT is not null and PROGRESS_STATE=2 then 1 else null end) as YiWCCount  "
                + ",count(case when session is not null and PROGRESS_STATE!=2 then 1 else null end) as WeiWCCount "
                + "from welsavio_bmk, CBT_TR_CANDIDATES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf where "
                + "arranges.TESTING=csf.TESTING "
                + "and arranges.CANDIDATE_SID=csf.CANDIDATE "
                + "and csf.TESTING=@TESTING "
                + "and substring(welsavio_bmk.zkzh,5,2)=@provinceCode "
                + "and welsavio_bmk.testing=@TESTING "
                + "and welsavio_bmk.zkzh=arranges.test_code "
                + "group by convert(int,substring(welsavio_bmk.zkzh,5,6))";
            cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            base.Database.AddInParameter(cmd, "provinceCode", DbType.String, provinceCode);
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // The center being looked up came from a welsavio_bmk row matching the
                    // skeleton's filter, so the skeleton has a row for it.
                    DataRow dr = dt.Select("center='" + SQLValue.GetString(reader["center"]) + "'")[0];
                    dr["QueKCount"] = SQLValue.GetInt(reader["QueKCount"]);
                    dr["YiWCCount"] = SQLValue.GetInt(reader["YiWCCount"]);
                    dr["WeiWCCount"] = SQLValue.GetInt(reader["WeiWCCount"]);
                }
            }
            #endregion

            // The table holds center, KaoSCount and the three status counts, ordered by center.
            return dt;
        }
        #endregion

        #region GetRecycleTestingReportDataByTestCenter
        /// <summary>
        /// 按照考场显示考试回收情况
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="testCenterCode"></param>
        public DataTable GetRecycleTestingReportDataByTestCenter(string testingSID, string testCenterCode)
        {
            #region 生成数据骨架
            // Rows are one per room and pc pair in the center. testCenterCode must equal
            // characters 5 to 10 of zkzh as stored text, leading zeros included.
            string sql = "select "
                + "convert(int,sjkch) as room,"
                + "convert(int,sjpc) as pc,"
                + "count(*) as KaoSCount "
                + "from welsavio_bmk where "
                + "TESTING=@TESTING "
                + "and substring(zkzh,5,6)=@testCenterCode "
                + "group by convert(int,sjkch),convert(int,sjpc) "
                + "order by convert(int,sjkch),convert(int,sjpc)";
            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            base.Database.AddInParameter(cmd, "testCenterCode", DbType.String, testCenterCode);
            DataTable dt = base.Database.ExecuteDataSet(cmd).Tables[0];

            DataColumn col0 = new DataColumn("QueKCount", typeof(Int32));
            col0.DefaultValue = 0;
            DataColumn col1 = new DataColumn("YiWCCount", typeof(Int32));
            col1.DefaultValue = 0;
            DataColumn col2 = new DataColumn("WeiWCCount", typeof(Int32));
            col2.DefaultValue = 0;

            dt.Columns.Add(col0);
            dt.Columns.Add(col1);
            dt.Columns.Add(col2);
            #endregion

            #region 装配数据
            sql = "select "
                + "convert(int,welsavio_bmk.sjkch) as room,"
                + "convert(int,welsavio_bmk.sjpc) as pc,"
                + "count(case when session is not null then null else 1 end) as QueKCount, "
                + "count(case when session is not null and APPLY_ASSESSMENT is not null and PROGRESS_STATE=2 then 1 else null end) as YiWCCount "
                + ",count(case when session is not null and PROGRESS_STATE!=2 then 1 else null end) as WeiWCCount "
                + "from welsavio_bmk, CBT_TR_CANDIDATES arranges, VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf where "
                + "arranges.TESTING=csf.TESTING "
                + "and arranges.CANDIDATE_SID=csf.CANDIDATE "
                + "and csf.TESTING=@TESTING "
                + "and substring(welsavio_bmk.zkzh,5,6)=@testCenterCode "
                + "and welsavio_bmk.testing=@TESTING "
                + "and welsavio_bmk.zkzh=arranges.test_code "
                + "group by convert(int,welsavio_bmk.sjkch),convert(int,welsavio_bmk.sjpc)";
            cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            base.Database.AddInParameter(cmd, "testCenterCode", DbType.String, testCenterCode);
            using (IDataReader reader = base.Database.ExecuteReader(cmd))
            {
                while (reader.Read())
                {
                    // A row is matched on both room and pc because the skeleton is keyed by that
                    // pair, not by room alone.
                    DataRow dr = dt.Select("room='" + SQLValue.GetInt(reader["room"]) + "' and pc='" + SQLValue.GetInt(reader["pc"]) + "'")[0];
                    dr["QueKCount"] = SQLValue.GetInt(reader["QueKCount"]);
                    dr["YiWCCount"] = SQLValue.GetInt(reader["YiWCCount"]);
                    dr["WeiWCCount"] = SQLValue.GetInt(reader["WeiWCCount"]);
                }
            }
            #endregion

            // The table holds room, pc, KaoSCount and the three status counts, ordered by room
            // then pc.
            return dt;
        }
        #endregion

        #region GetCandidateByState
        /// <summary>
        /// 获取考生数据
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="sqlFilter"></param>
        /// <param name="paramList"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        public DataTable GetCandidateByState(string testingSID, String sqlFilter, Dictionary<string, string> paramList, int pageSize, int pageIndex)
        {
            string sql = null;

            // Paging takes the top pageSize*pageIndex numbered rows and keeps those with n above
            // pageSize*(pageIndex-1). For example, pageSize 20 and pageIndex 3 give top 60 and
            // n>40, which is rows 41 to 60. The order is the first 10 characters of zkzh as a
            // bigint, then room, pc, zwh, and finally the zkzh text to break ties.
            sql = "select v1.* from ("
                + "select top " + (pageSize * pageIndex) + " "
                + "row_number() OVER (order by "
                + "convert(bigint,substring(welsavio_bmk.zkzh,1,10)),"
                + "convert(int,welsavio_bmk.sjkch),"
                + "convert(int,welsavio_bmk.sjpc),"
                + "convert(int,welsavio_bmk.zwh),"
                + "zkzh) n, "
                + "welsavio_bmk.*,"
                + "LOGIN_LAST_COMM_TIME,"
                + "LAST_SUBMIT_TIME "
                + "from welsavio_bmk left join CBT_TR_CANDIDATES on zkzh=test_code and welsavio_bmk.TESTING=@TESTING and CBT_TR_CANDIDATES.TESTING=@TESTING "
                + "left join CBT_TR_SESSIONS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING "
                + "left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner "
                + "left join VIEW_CBT_TR_CANDIDATE_STATE_FINAL on VIEW_CBT_TR_CANDIDATE_STATE_FINAL.TESTING=@TESTING and CANDIDATE=CANDIDATE_SID "
                + "where "
                + sqlFilter
                                .Replace("{@substring}", "substring")
                                .Replace("{@convertint}", "convert(int,")
                                .Replace("{@VIEW_CBT_TESTINGRUN_CANDIDATE_STATE_FINAL}", "VIEW_CBT_TR_CANDIDATE_STATE_FINAL")
                + " and welsavio_bmk.TESTING=@TESTING"
                + " ) v1 where v1.n>" + (pageSize * (pageIndex - 1)) + " order by v1.n";

            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            // Each paramList entry is bound as a string parameter, so its key must match a
            // parameter name used inside sqlFilter.
            foreach (KeyValuePair<string, string> param in paramList)
            {
                base.Database.AddInParameter(cmd, param.Key, DbType.String, param.Value);
            }

            // The left joins keep registrants with no arrangement, session or state row; those
            // rows carry nulls in the joined columns.
            DataSet ds = base.Database.ExecuteDataSet(cmd);

            // Each row includes the row number column n alongside the welsavio_bmk columns and the
            // two time columns.
            return ds.Tables[0];
        }
        #endregion

        #region GetCandidateCountByState
        /// <summary>
        /// 获取考生数目
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="sqlFilter"></param>
        /// <param name="paramList"></param>
        public int GetCandidateCountByState(String testingSID, String sqlFilter, Dictionary<string, string> paramList)
        {
            string sql = null;

            // The joins and filter handling repeat GetCandidateByState without paging, so this
            // total matches that method's rows only while both stay in step.
            sql = "select count(*) from welsavio_bmk left join CBT_TR_CANDIDATES on zkzh=test_code and welsavio_bmk.TESTING=@TESTING and CBT_TR_CANDIDATES.TESTING=@TESTING "
                + "left join CBT_TR_SESSIONS on CANDIDATE_SID = CREATE_ACCOUNT and CBT_TR_SESSIONS.TESTING=@TESTING "
                + "left join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL on CBT_TR_SESSIONS.sid = VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL.owner "
                + "left join VIEW_CBT_TR_CANDIDATE_STATE_FINAL on VIEW_CBT_TR_CANDIDATE_STATE_FINAL.TESTING=@TESTING and CANDIDATE=CANDIDATE_SID "
                + "where "
                + sqlFilter
                                .Replace("{@substring}", "substring")
                                .Replace("{@convertint}", "convert(int,")
                                .Replace("{@VIEW_CBT_TESTINGRUN_CANDIDATE_STATE_FINAL}", "VIEW_CBT_TR_CANDIDATE_STATE_FINAL")
                + " and welsavio_bmk.TESTING=@TESTING";

            DbCommand cmd = base.GetSqlStringCommand(base.Database, sql);
            base.Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            foreach (KeyValuePair<string, string> param in paramList)
            {
                base.Database.AddInParameter(cmd, param.Key, DbType.String, param.Value);
            }

            // The scalar is the single count(*) value.
            return Convert.ToInt32(base.Database.ExecuteScalar(cmd));
        }
        #endregion
        #endregion
    }
}

/*
 * Manages the reference registration table WELSAVIO_BMK_CHECK for one exam session, identified by
 * TESTING, and compares it with the actual registrations in WELSAVIO_BMK. Import, keyword search with
 * paging, count and delete methods work on the check table alone. The comparison methods match the
 * two tables on ZKZH: a check row with no actual row is lost, an actual row with no check row is
 * extra, and a matched pair whose XM or SFZH differ after removing tabs, line breaks and spaces is
 * not the same. LoadCheckData runs the three count queries with one shared column and grouping
 * fragment, then merges them into one row per organization code taken from characters 5–6 or 5–10
 * of ZKZH. Every query binds the session value as the named parameter TESTING.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 考生报名信息数据访问类的实现
    /// </summary>
    public class NSQLiteNCREODIBmkCheckDAO : EntLibSQLiteDAO, INCREODIBmkCheckDAO
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">数据库连接字符串名称</param>
        public NSQLiteNCREODIBmkCheckDAO(String connectionString)
            : base(connectionString)
        {
        }

        #region INCREODIBmkCheckDAO 成员

        /// <summary>
        /// 导入比对报名库信息到库中
        /// </summary>
        /// <param name="dataReader">读取的数据</param>
        /// <returns>影响行数</returns>
        public int ImportBmkCheckRecords(IDataReader dataReader)
        {
            // Hands the reader to the base import routine with the target table WELSAVIO_BMK_CHECK and
            // the field list defined for WELSAVIO_BMK; the count returned is whatever that routine
            // reports.
            return ImportRecordsForEach(dataReader, "WELSAVIO_BMK_CHECK", TABLE_WELSAVIO_BMK.GetFields());
        }

        /// <summary>
        /// 按条件导出比对报名库
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public IDataReader ExportBmkCheckRecordsByTesting(String testing)
        {
            string commandText = "select * from WELSAVIO_BMK_CHECK where TESTING=@TESTING";
            // The reader is returned open and not wrapped in a using block, so the caller owns it
            // and must dispose it.
            return ExecuteReaderBySql(commandText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
           
        }

        /// <summary>
        /// 获取比对报名库
        /// </summary>
        /// <returns></returns>
        public IDataReader ExportBmkCheckRecordsByKeyword(String key, String testing, String provinceCode, String testCenterCode, int pageSize, int pageIndex)
        {
            // Optional filters are appended as SQL text, but their values are bound as parameters.
            // SQLite substr is 1-based, so substr(ZKZH,5,2) takes characters 5–6 and
            // substr(ZKZH,5,6) takes characters 5–10. Both filters may apply at once.
            var whereSql = string.Empty;
            if (!string.IsNullOrEmpty(provinceCode))
            {
                whereSql += " and substr(WELSAVIO_BMK_CHECK.ZKZH,5,2) = @provinceCode ";
            }
            if (!string.IsNullOrEmpty(testCenterCode))
            {
                whereSql += " and substr(WELSAVIO_BMK_CHECK.ZKZH,5,6) = @testCenterCode ";
            }
            // Paging is 1-based: pageSize 20 and pageIndex 3 give "limit 20 offset 40", which
            // returns rows 41–60. Adding 1 to sjkch, sjpc and ZWH makes SQLite compare them as
            // numbers, so "10" sorts after "9". ZKZH breaks the remaining ties.
            string commandText = "select * from WELSAVIO_BMK_CHECK where TESTING=@TESTING and (ZKZH like @KEYWORD or XM like @KEYWORD or SFZH like @KEYWORD) " + whereSql 
                + " order by substr(ZKZH,1,10),sjkch+1,sjpc+1,ZWH+1,ZKZH limit "
                + pageSize + " offset " + (pageSize * (pageIndex - 1));

            return ExecuteReaderBySql(commandText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // The key is wrapped in % wildcards, so an empty or null key becomes "%%" and
                // matches every row with a non-null ZKZH, XM or SFZH. One pattern is tested
                // against all three columns.
                Database.AddInParameter(command, "KEYWORD", DbType.String, "%" + key + "%");
                if (!string.IsNullOrEmpty(testCenterCode))
                {
                    Database.AddInParameter(command, "testCenterCode", DbType.String, testCenterCode);
                }
                if (!string.IsNullOrEmpty(provinceCode))
                {
                    Database.AddInParameter(command, "provinceCode", DbType.String, provinceCode);
                }
            });
        }

        /// <summary>
        /// 获取比对报名库总数
        /// </summary>
        /// <returns></returns>
        public int ExportBmkCheckRecordsCountByKeyword(string key, string testing, string provinceCode, string testCenterCode)
        {
            // Builds the same filter and search condition as ExportBmkCheckRecordsByKeyword,
            // without ordering or paging, so this total lines up with that method's pages. A
            // change to the conditions must be made in both methods.
            var whereSql = string.Empty;
            if (!string.IsNullOrEmpty(provinceCode))
            {
                whereSql += " and substr(WELSAVIO_BMK_CHECK.ZKZH,5,2) = @provinceCode ";
            }
            if (!string.IsNullOrEmpty(testCenterCode))
            {
                whereSql += " and substr(WELSAVIO_BMK_CHECK.ZKZH,5,6) = @testCenterCode ";
            }
            String commandText = " select count(*) from WELSAVIO_BMK_CHECK where TESTING=@TESTING and (ZKZH like @KEYWORD or XM like @KEYWORD or SFZH like @KEYWORD) " + whereSql;
            // SQLite returns count(*) as a 64-bit integer, and Convert.ToInt32 narrows it to the
            // int return type.
            return Convert.ToInt32(ExecuteScalarBySql(commandText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "KEYWORD", DbType.String, "%" + key + "%");
                if (!string.IsNullOrEmpty(testCenterCode))
                {
                    Database.AddInParameter(command, "testCenterCode", DbType.String, testCenterCode);
                }
                if (!string.IsNullOrEmpty(provinceCode))
                {
                    Database.AddInParameter(command, "provinceCode", DbType.String, provinceCode);
                }
            }));
        }

        /// <summary>
        /// 按批次标识删除比对报名库信息
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public int DeleteBmkCheckRecordsByTesting(String testing)
        {
            // Removes every check row of the session regardless of ZKZH and leaves WELSAVIO_BMK
            // untouched. Returns the number of deleted rows.
            string commandText = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING";
            return ExecuteNonQueryBySql(commandText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                
            });
        }

        /// <summary>
        /// 按准考证号批量删除
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="zkzhs"></param>
        /// <returns></returns>
        public int DeleteBmkChecksByZkzhs(string testing, IEnumerable<String> zkzhs)
        {
            // An empty sequence returns 0 without touching the database. A null sequence throws
            // from Count().
            if (zkzhs.Count() == 0)
            {
                return 0;
            }

            // The ZKZH values enter the statement text through SQLHelper.FormatParamsToString;
            // only TESTING is bound as a parameter.
            String cmdText = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING and ZKZH in ("
                    + SQLHelper.FormatParamsToString(zkzhs)
                    + ")";
            return ExecuteNonQueryBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
               
            });
        }


        #region BMK导出 统计相关方法   start

        /// <summary>
        /// 加载 各组织机构BMK统计
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="province"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        public DataTable LoadCheckData(string testingSID, string province = "", string center = "")
        {
            // org collects the codes that get a result row. Every code comes from
            // LoadCenterListByBMK, so an organization with no records in either table gets no row.
            List<string> org = new List<string>();

            string columnsql;
            string groupbysql;
            // wheresql is "1=1" in every branch. The province and center arguments choose the
            // grouping and the org list, not a filter.
            string wheresql = "1=1";
            // Distinct six-character codes (characters 5–10 of ZKZH) from both the check table and
            // the actual table, sorted.
            List<string> centers = LoadCenterListByBMK(testingSID);
            //实际考点列表
            if (string.IsNullOrEmpty(province) && string.IsNullOrEmpty(center))
            {
                //全部
                columnsql = "substr(table1.ZKZH,5,2) org";
                // With neither argument, the results are grouped by the two-character code, and
                // org holds each code's first two characters once. For example, codes "110101" and
                // "110102" both yield "11". Substring(0,2) of a center code equals
                // substr(ZKZH,5,2), so these keys match the grouped values.
                groupbysql = "substr(table1.ZKZH, 5, 2)";

                foreach (string item in centers)
                {
                    //根据前2位判断是否已添加 未添加的则新增
                    if (!org.Contains(item.Substring(0, 2)))
                        org.Add(item.Substring(0, 2));
                }
            }
            else if (!string.IsNullOrEmpty(province))
            {
                //根据省代码查找
                columnsql = "substr(table1.ZKZH,5,6) org";
                // With a province, the results are grouped by the six-character code and org is
                // every code of the session.
                groupbysql = "substr(table1.ZKZH, 5, 6)";
                org = centers;
            }
            else
            {
                // The center-only case is handled exactly like the province case.
                columnsql = "substr(table1.ZKZH,5,6) org";
                groupbysql = "substr(table1.ZKZH, 5, 6)";
                org = centers;
            }
            // Each table holds an org column plus one count column. A group with no matching
            // records is absent rather than present with zero.
            DataTable dt1 = LoadBMKLoseAnswerCount(testingSID, columnsql, wheresql, groupbysql);
            DataTable dt2 = LoadBMKMoreAnswerCount(testingSID, columnsql, wheresql, groupbysql);
            DataTable dt3 = LoadNoSameBMKCount(testingSID, columnsql, wheresql, groupbysql);

            // The count column names must match the aliases losecount, morecount and nosamecount
            // used in the count queries, because the values are read from them by name below.
            DataTable dt = new DataTable();
            dt.Columns.Add("org");
            dt.Columns.Add("losecount", typeof(int));
            dt.Columns.Add("morecount", typeof(int));
            dt.Columns.Add("nosamecount", typeof(int));

            //表格
            foreach (string item in org)
            {
                // Skips a code that is already in the result, so each org appears once.
                if (dt.Select("org='" + item + "'").Length == 0)
                {
                    DataRow[] r1 = dt1.Select("org='" + item + "'");
                    DataRow[] r2 = dt2.Select("org='" + item + "'");
                    DataRow[] r3 = dt3.Select("org='" + item + "'");
                    // A code missing from a count table gets 0; otherwise the first matching row's
                    // count is used. For example, org "11" with 3 lost, no extra and 1 mismatched
                    // record becomes the row (11, 3, 0, 1).
                    dt.Rows.Add(item, r1.Length == 0 ? 0 : r1[0]["losecount"], r2.Length == 0 ? 0 : r2[0]["morecount"], r3.Length == 0 ? 0 : r3[0]["nosamecount"]);
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取 漏报统计
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="columnsql"></param>
        /// <param name="wheresql"></param>
        /// <param name="groupbysql"></param>
        /// <returns></returns>
        public DataTable LoadBMKLoseAnswerCount(string testingSID, string columnsql, string wheresql, string groupbysql)
        {

            // The left join keeps every check row of the session. tempcolum is WELSAVIO_BMK.ZKZH and
            // is null only when no actual row of that session has the same ZKZH, so the count
            // covers check rows missing from the actual registrations. columnsql must alias its
            // key as org and refer to table1, and groupbysql must be the same expression, since
            // both are pasted in as text.
            string cmdText = "select " + columnsql + ",count(*) as losecount from "
                + "(select WELSAVIO_BMK_CHECK.ZKZH,WELSAVIO_BMK.ZKZH as tempcolum from WELSAVIO_BMK_CHECK "
                + " left join WELSAVIO_BMK on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING where WELSAVIO_BMK_CHECK.TESTING=@TESTING) as table1 "
                + " where " + wheresql + " and table1.tempcolum is null group by " + groupbysql;

            return ExecuteDataSetBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }).Tables[0];
        }

        /// <summary>
        /// 获取 多报统计
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="columnsql"></param>
        /// <param name="wheresql"></param>
        /// <param name="groupbysql"></param>
        /// <returns></returns>
        public DataTable LoadBMKMoreAnswerCount(string testingSID, string columnsql, string wheresql, string groupbysql)
        {
            // Mirrors the lost count with the tables swapped. The left join runs from WELSAVIO_BMK to
            // WELSAVIO_BMK_CHECK, so a null tempcolum marks an actual registration with no check row,
            // counted as morecount.
            string cmdText = "select " + columnsql + ",count(*) as morecount  from (select WELSAVIO_BMK.ZKZH,WELSAVIO_BMK_CHECK.ZKZH as tempcolum from WELSAVIO_BMK "
                + " left join WELSAVIO_BMK_CHECK on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING where WELSAVIO_BMK.TESTING=@TESTING) as table1"
                 + " where " + wheresql + " and table1.tempcolum is null group by " + groupbysql;

            return ExecuteDataSetBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }).Tables[0];
        }

        /// <summary>
        /// 获取 信息不符合统计
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="columnsql"></param>
        /// <param name="wheresql"></param>
        /// <param name="groupbysql"></param>
        /// <returns></returns>
        public DataTable LoadNoSameBMKCount(string testingSID, string columnsql, string wheresql, string groupbysql)
        {
            // An inner join on ZKZH within the session. A pair counts when XM or SFZH differ after
            // tabs, carriage returns, line feeds and spaces are stripped, so "A B" and "AB" are
            // equal. A NULL on either side makes <> unknown, so that pair is not counted. table1
            // is WELSAVIO_BMK here, so the shared columnsql works in this query too.
            string cmdText = "select " + columnsql + ",count(*) as nosamecount from "
                + " WELSAVIO_BMK table1,WELSAVIO_BMK_CHECK  WHERE table1.ZKZH=WELSAVIO_BMK_CHECK.ZKZH AND table1.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING " +
                " and (replace(replace(replace(replace(table1.xm,'\t',''),'\r',''),'\n',''),' ','')<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.xm,'\t',''),'\r',''),'\n',''),' ','') " +
" or replace(replace(replace(replace(table1.sfzh,'\t',''),'\r',''),'\n',''),' ','')<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.sfzh,'\t',''),'\r',''),'\n',''),' ','')) " +
" and " + wheresql + " group by " + groupbysql;
            DataSet data = ExecuteDataSetBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            });
            return data.Tables[0];

        }

        #endregion

        #region BMK导出 数据获取相关方法   start

        /// <summary>
        /// 查询漏报名单
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="province"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        public List<WELSAVIO_BMK> LoadBMKLoseAnswer(string testingSID, string province = "", string center = "")
        {
            // Unlike the count queries, the session match sits in the join
            // (WELSAVIO_BMK.TESTING=WELSAVIO_BMK_CHECK.TESTING). The province or center filter comes from
            // getWhereSql as a literal.
            string wheresql = getWhereSql(province, center);
            // table1 holds all check-table columns plus tempcolum. Rows with a null tempcolum are
            // the lost candidates, and they are ordered like the search results.
            string cmdText = "select * from (select WELSAVIO_BMK_CHECK.*,WELSAVIO_BMK.ZKZH as tempcolum from WELSAVIO_BMK_CHECK "
                + " left join WELSAVIO_BMK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=WELSAVIO_BMK_CHECK.TESTING "
                + " where WELSAVIO_BMK_CHECK.TESTING=@TESTING) as table1 where " + wheresql
                + " and table1.tempcolum is null  order by substr(ZKZH,1,10),sjkch+1,sjpc+1,ZWH+1,ZKZH";

            using (IDataReader reader = ExecuteReaderBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }))
            {
                // The using block disposes the reader after the list is built.
                return WELSAVIO_BMK.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 查询多报名单
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="province"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        public List<WELSAVIO_BMK> LoadBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {
            string wheresql = getWhereSql(province, center);
            // Same as the lost list with the tables swapped: it lists actual registrations of the
            // session that have no check row.
            string cmdText = "select * from (select WELSAVIO_BMK.*,WELSAVIO_BMK_CHECK.ZKZH as tempcolum from WELSAVIO_BMK"
        + " left join WELSAVIO_BMK_CHECK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=WELSAVIO_BMK_CHECK.TESTING  where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + wheresql + " and table1.tempcolum is null "
        + " order by substr(ZKZH,1,10),sjkch+1,sjpc+1,ZWH+1,ZKZH";
            using (IDataReader reader = ExecuteReaderBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }))
            {
                return WELSAVIO_BMK.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 查询信息不一致名单
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="province"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        public DataTable LoadNoSameBMK(string testingSID, string province = "", string center = "")
        {
            string wheresql = getWhereSql(province, center);
            // Returns the actual row's columns with the check table's values alongside as XM1 and
            // SFZH1. The mismatch rule is the same as in LoadNoSameBMKCount.
            string cmdText = "select table1.*,WELSAVIO_BMK_CHECK.XM XM1,WELSAVIO_BMK_CHECK.SFZH SFZH1 from "
                + "WELSAVIO_BMK as table1,WELSAVIO_BMK_CHECK  WHERE table1.ZKZH=WELSAVIO_BMK_CHECK.ZKZH AND table1.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING "
                    + " and (replace(replace(replace(replace(table1.xm,'\t',''),'\r',''),'\n',''),' ','')<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.xm,'\t',''),'\r',''),'\n',''),' ','') " +
            " or replace(replace(replace(replace(table1.sfzh,'\t',''),'\r',''),'\n',''),' ','')<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.sfzh,'\t',''),'\r',''),'\n',''),' ',''))" +
            " and " + wheresql + " order by substr(table1.ZKZH,1,10),table1.sjkch+1,table1.sjpc+1,table1.ZWH+1,table1.ZKZH";

            DataSet data = ExecuteDataSetBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            });
            return data.Tables[0];

        }


        /// <summary>
        /// 获取本批次报名的考区列表
        /// </summary>
        /// <param name="testingSID"></param>
        /// <returns></returns>
        public List<String> LoadCenterListByBMK(string testingSID)
        {
            List<String> list = new List<string> { };
            // union removes duplicates, so a code present in both tables appears once, and the
            // result is sorted by id.
            string cmdText = "SELECT distinct substr(zkzh,5,6) id FROM WELSAVIO_BMK_CHECK where TESTING=@TESTING union SELECT distinct substr(zkzh,5,6) id FROM WELSAVIO_BMK where TESTING=@TESTING order by id ";

            using (IDataReader reader = ExecuteReaderBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }))
            {
                while (reader.Read())
                {
                    // Each code is added as text in the order of the query.
                    list.Add(reader[0].ToString());
                }
                return list;
            }
        }

        /// <summary>
        /// 获取本批次比对报名库的考区列表
        /// </summary>
        /// <param name="testingSID"></param>
        /// <returns></returns>
        public List<String> LoadCenterListByBMKCheck(string testingSID)
        {
            List<String> list = new List<string> { };
            // Lists only the codes present in the check table, sorted.
            string cmdText = "SELECT distinct substr(zkzh,5,6) id FROM WELSAVIO_BMK_CHECK where TESTING=@TESTING order by id ";

            using (IDataReader reader = ExecuteReaderBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }))
            {
                while (reader.Read())
                {
                    list.Add(reader[0].ToString());
                }
                return list;
            }
        }

        #endregion

        /// <summary>
        /// 按省或考点生成查询条件
        /// </summary>
        /// <param name="province"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        private String getWhereSql(String province, String center)
        {
            // A province wins when both arguments are given. Single quotes are doubled so the
            // value stays one SQL literal: "a'b" becomes 'a''b'. The fragment refers to table1, so
            // it only fits queries that alias a table or subquery as table1.
            string columnsql;
            if (string.IsNullOrEmpty(province) && string.IsNullOrEmpty(center))
            {
                columnsql = "1=1";
            }
            else if (!string.IsNullOrEmpty(province))
            {
                columnsql = "substr(table1.ZKZH,5,2)='" + province.Replace("'", "''") + "'";
            }
            else
            {
                columnsql = "substr(table1.ZKZH,5,6)='" + center.Replace("'", "''") + "'";
            }
            return columnsql;
        }

        /// <summary>
        /// BMK数据漏报删除
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="province"></param>
        /// <param name="center"></param>
        /// <returns></returns>
        public int DeleteBMKLoseAnswer(string testingSID, string province = "", string center = "")
        {
            // Selects the same lost ZKZH values that LoadBMKLoseAnswer lists for these arguments,
            // deletes check rows with those numbers, and returns the number of deleted rows.
            string wheresql = getWhereSql(province, center);
            string cmdText = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING and ZKZH in (select table1.ZKZH from (select WELSAVIO_BMK_CHECK.ZKZH, WELSAVIO_BMK.ZKZH as tempcolum from WELSAVIO_BMK_CHECK"
        + " left join WELSAVIO_BMK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING"
        + "  where WELSAVIO_BMK_CHECK.TESTING=@TESTING) as table1 where " + wheresql
        + " and table1.tempcolum is null)";
            return ExecuteNonQueryBySql(cmdText, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            });
        }

        #endregion
    }
}

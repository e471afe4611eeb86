/*
 * Reads, imports and deletes rows of the WELSAVIO_BMK table on SQL Server through the database and
 * command helpers inherited from EntLibMSSQLDAO. Every select and delete filters on one TESTING
 * value. Imports pass a reader and the TABLE_WELSAVIO_BMK field list to the base class. Exports
 * return open readers or a DataTable, and deletes return affected-row counts. The count, delete
 * and select of "more answer" rows share one subquery and the getWhereSql/addWhereParameters pair,
 * so they must change together, while the Build methods only produce SQL text that
 * DeleteBmksByZkzhQuery can place in its IN list.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCREODIBmkDAO : EntLibMSSQLDAO, INCREODIBmkDAO
    {

        public EntLibMSSQLNCREODIBmkDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Both import methods pass the same table name and field list and return the base
        /// routine's int. They differ only in which base-class routine consumes the reader.
        /// </summary>
        public int ImportBmkRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "WELSAVIO_BMK", Struct.TABLE_WELSAVIO_BMK.GetFields());
        }

        public int ImportBmkRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "WELSAVIO_BMK", Struct.TABLE_WELSAVIO_BMK.GetFields());
        }

        /// <summary>
        /// The returned reader is left open for the caller to read and dispose.
        /// </summary>
        public IDataReader ExportBmkRecordsByTesting(string testing)
        {
            String sqlStr = "select * from WELSAVIO_BMK where TESTING=@TESTING";
            var cmd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(cmd);
        }

        public IDataReader ExportBmkRecordsByKeyword(string key, string testing)
        {
            String sqlStr = "select * from WELSAVIO_BMK where " +
                " TESTING=@TESTING " +
                " and (ZKZH like @KEYWORD or XM like @KEYWORD or SFZH like @KEYWORD)";
            var cmd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            // The key is wrapped in % for a substring match on any of the three columns, so "12"
            // matches "0012345". A null key becomes "%%", which matches every non-null value, and
            // % or _ inside the key keep their LIKE meaning.
            Database.AddInParameter(cmd, "KEYWORD", DbType.String, "%" + key + "%");
            return Database.ExecuteReader(cmd);
        }

        public int DeleteBmkRecordsByTesting(string testing)
        {
            String sqlStr = "delete from WELSAVIO_BMK where TESTING=@TESTING";
            var cmd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(cmd);
        }

        public int DeleteBmksByZkzhs(string testing, IEnumerable<String> zkzhs)
        {
            // An empty list returns 0 before any SQL is built, since "in ()" would not be valid
            // SQL. Count() enumerates the sequence once here, and again when the list is
            // formatted.
            if (zkzhs.Count() == 0)
            {
                return 0;
            }

            // TESTING is bound as a parameter, while the ZKZH list is placed directly in the text
            // by SQLHelper.FormatParamsToString.
            String sqlStr = "delete from WELSAVIO_BMK where TESTING=@TESTING "
                + " and ZKZH in (" + SQLHelper.FormatParamsToString(zkzhs) + ")";
            var cmd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(cmd);
        }

        public int DeleteBmksByZkzhQuery(string testing, string zkzhQuery)
        {
            // zkzhQuery is inserted verbatim as a subquery, so it must select exactly one column,
            // as both Build methods below do.
            String sqlStr = "delete from WELSAVIO_BMK where TESTING=@TESTING "
                + " and ZKZH in (" + zkzhQuery + ")";
            var cmd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(cmd);
        }

        public IDataReader ExportBmkRecordsByZKZH(List<string> ZKZHList, string testingSID)
        {
            String sqlStr = "select * from WELSAVIO_BMK where TESTING=@TESTING and zkzh in (" + SQLHelper.FormatParamsToString(ZKZHList) + ")";
            var cmd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            return Database.ExecuteReader(cmd);
        }


        /// <summary>
        /// Province takes precedence over center. With province "11" and center "110203", only the
        /// two characters at positions 5–6 of ZKZH are compared (SQL substring is 1-based). With
        /// center alone, positions 5–10 are compared. With both empty, "1=1" keeps the following
        /// "and" clauses valid.
        /// </summary>
        private string getWhereSql(string province, string center)
        {
            if (string.IsNullOrEmpty(province) && string.IsNullOrEmpty(center))
            {
                return "1=1";
            }
            else if (!string.IsNullOrEmpty(province))
            {
                return "substring(table1.ZKZH,5,2)=@PROVINCE";
            }
            else
            {
                return "substring(table1.ZKZH,5,6)=@CENTER";
            }

        }

        /// <summary>
        /// Both parameters are added whatever clause getWhereSql chose, with null turned into an
        /// empty string.
        /// </summary>
        private void addWhereParameters(DbCommand commd, string province, string center)
        {
            Database.AddInParameter(commd, "PROVINCE", DbType.String, province ?? "");
            Database.AddInParameter(commd, "CENTER", DbType.String, center ?? "");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: "O'N" becomes
        /// "O''N". Null stays null, and string concatenation then renders it as nothing, giving ''.
        /// </summary>
        private static string escapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public int CheckCountBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {

            string where = getWhereSql(province, center);

            // The left joins plus the "is null" tests keep only BMK rows of this testing that have
            // no WELSAVIO_BMK_CHECK row with the same ZKZH and TESTING. They also drop any row
            // whose candidate, matched by test_code, has a session in the final-state view.
            String sqlStr = "select count(table1.ZKZH) from (select WELSAVIO_BMK.ZKZH, WELSAVIO_BMK_CHECK.ZKZH as tempcolum,csf.session from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK " +
                             " on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH " +
                             " AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING " +
                             " left join CBT_TR_CANDIDATES arranges" +
                             " on  welsavio_bmk.zkzh=arranges.test_code " +
                             " left join VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf " +
                             " on arranges.CANDIDATE_SID=csf.CANDIDATE " +
                             " where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + where + " and table1.tempcolum is null and session is null";


            var commd = GetSqlStringCommand(Database, sqlStr);

            Database.AddInParameter(commd, "TESTING", DbType.String, testingSID);
            addWhereParameters(commd, province, center);
            // ExecuteScalar returns the count boxed as object, and Convert.ToInt32 unboxes it.
            return Convert.ToInt32(Database.ExecuteScalar(commd));



        }


        public int DeleteBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {
            string where = getWhereSql(province, center);
            // Deletes by ZKZH from the same filtered subquery used by CheckCountBMKMoreAnswer. The
            // outer TESTING test limits the delete to this testing even when a ZKZH also exists
            // under another.
            String sqlStr1 = "delete from WELSAVIO_BMK where TESTING=@TESTING and ZKZH in (select table1.ZKZH from " +
                             "(select WELSAVIO_BMK.ZKZH, WELSAVIO_BMK_CHECK.ZKZH as tempcolum,csf.session from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK " +
                             " on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH " +
                             " AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING " +
                             " left join CBT_TR_CANDIDATES arranges" +
                             " on  welsavio_bmk.zkzh=arranges.test_code " +
                             " left join VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf " +
                             " on arranges.CANDIDATE_SID=csf.CANDIDATE " +
                             " where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + where + " and table1.tempcolum is null and session is null)";

            var commd = GetSqlStringCommand(Database, sqlStr1);
            Database.AddInParameter(commd, "TESTING", DbType.String, testingSID);
            addWhereParameters(commd, province, center);
            return Database.ExecuteNonQuery(commd);
        }

        public DataTable SelectBMKMoreAnswerSid(string testingSID, string province = "", string center = "")
        {
            string where = getWhereSql(province, center);

            // Same filter as the count and delete, but it also returns arranges.candidate_sid.
            // That value is null for rows with no matching CBT_TR_CANDIDATES entry.
            String sqlStr = "select table1.ZKZH,table1.candidate_sid from (select WELSAVIO_BMK.ZKZH, WELSAVIO_BMK_CHECK.ZKZH as tempcolum,csf.session,arranges.candidate_sid from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK " +
                             " on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH " +
                             " AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING " +
                             " left join CBT_TR_CANDIDATES arranges" +
                             " on  welsavio_bmk.zkzh=arranges.test_code " +
                             " left join VIEW_CBT_TR_CANDIDATE_STATE_FINAL csf " +
                             " on arranges.CANDIDATE_SID=csf.CANDIDATE " +
                             " where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + where + " and table1.tempcolum is null and session is null";
            var commd = GetSqlStringCommand(Database, sqlStr);
            Database.AddInParameter(commd, "TESTING", DbType.String, testingSID);
            addWhereParameters(commd, province, center);
            // ExecuteDataSet yields a single result set here, and its first table is returned.
            return Database.ExecuteDataSet(commd).Tables[0];

        }



        public string BuildZkzhQueryByRegionProvince(string testingSID, string regionProvince)
        {
            // Returns SQL text only, with values quoted inline rather than bound. Its single ZKZH
            // column fits the IN list of DeleteBmksByZkzhQuery.
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + escapeSqlValue(testingSID) + "' and substring(ZKZH,5,2)='" + escapeSqlValue(regionProvince) + "'";
        }

        public string BuildZkzhQueryByRegionProvinceAndAssessments(string testingSID, string regionProvince, string assessmentFormatStr)
        {
            // assessmentFormatStr is appended unchanged after "in", so it must already be a
            // parenthesized list such as ('01','02'). That list is compared against the first two
            // characters of ZKZH.
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + escapeSqlValue(testingSID) + "' and substring(ZKZH,5,2)='" + escapeSqlValue(regionProvince) + "' and substring(ZKZH,1,2) in " + assessmentFormatStr;
        }
    }
}

/*
 * Reads and edits the check copy of a session's candidate list in SQL Server and compares it with
 * the registration list, matching rows by ZKZH within one TESTING value. Keyword search pages
 * check rows through a row_number window, and a count query shares its filters. LoadCheckData runs
 * the three grouped count queries and merges them per region or site code taken from ZKZH. The
 * list and delete methods rebuild the same joins through getWhereSql and addWhereParameter, which
 * must agree on when @ORG exists. The region code is characters 5–6 of ZKZH and the site code is
 * characters 5–10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf;

using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;

using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct;
using System.Collections;
using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Entity;
namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 报名库ODI核查数据访问对象(EntLib-MSSQL)
    /// </summary>
    public class EntLibMSSQLNCREODIBmkCheckDAO : EntLibMSSQLDAO, INCREODIBmkCheckDAO
    {
        public EntLibMSSQLNCREODIBmkCheckDAO(string connectionString) : base(connectionString) { }

        #region INCREODIBmkCheckDAO 成员

        /// <summary>
        /// Hands the reader to ImportRecordsForEach for WELSAVIO_BMK_CHECK and uses the registration
        /// table's field list from TABLE_WELSAVIO_BMK.
        /// </summary>
        public int ImportBmkCheckRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "WELSAVIO_BMK_CHECK", TABLE_WELSAVIO_BMK.GetFields());
        }

        /// <summary>
        /// Returns an open reader over every check row of the session; the caller reads and
        /// disposes it.
        /// </summary>
        public IDataReader ExportBmkCheckRecordsByTesting(string testing)
        {
            string sqlString = "select * from WELSAVIO_BMK_CHECK where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlString);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);

           
        }

        /// <summary>
        /// Returns one page of check rows whose ZKZH, XM or SFZH contains the key, optionally
        /// narrowed by region and site; pageIndex counts from 1, and with 0 the window is top 0, so
        /// nothing comes back.
        /// </summary>
        public IDataReader ExportBmkCheckRecordsByKeyword(string key, string testing,string provinceCode, string testCenterCode, int pageSize, int pageIndex)
        {
            string condition = string.Empty;
            // Both filters can apply together; each is added only when its value is non-empty, and
            // its parameter below is added under the same test, so every @name in the text is
            // declared.
            if (!string.IsNullOrEmpty(provinceCode))
            {
                //考区代码判断
                condition += " and substring(WELSAVIO_BMK_CHECK.ZKZH,5,2) = @provinceCode ";
            }
            if (!string.IsNullOrEmpty(testCenterCode))
            {
                //考点代码判断
                condition += " and substring(WELSAVIO_BMK_CHECK.ZKZH,5,6) = @testCenterCode ";
            }
            
            // Rows are numbered n by ZKZH prefix, sjkch, sjpc, ZWH and ZKZH, and the outer query
            // keeps n in (pageSize*(pageIndex-1), pageSize*pageIndex]: pageSize 20 and pageIndex 3
            // give top 60 and n>40, so rows 41 to 60. The convert calls need numeric sjkch, sjpc
            // and ZWH and a numeric first ten characters of ZKZH, or SQL Server raises a
            // conversion error.
            string sqlString = "select v1.* from ( select top " + (pageSize * pageIndex) 
                + " row_number() OVER (order by convert(bigint,substring(ZKZH,1,10)),convert(int,sjkch),convert(int,sjpc),convert(int,ZWH),ZKZH) n, * from WELSAVIO_BMK_CHECK where TESTING=@TESTING and (ZKZH like @KEYWORD or XM like @KEYWORD or SFZH like @KEYWORD) "+condition+" ) v1 where v1.n>" + (pageSize * (pageIndex - 1)) + " order by v1.n";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlString); 
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // Wrapping the key in % makes it match anywhere; a null or empty key becomes %% and
            // matches every non-null value, and any % or _ in the key acts as a wildcard.
            Database.AddInParameter(dbCommand, "KEYWORD", DbType.String, "%" + key + "%");
            if (!string.IsNullOrEmpty(testCenterCode))

            {
                Database.AddInParameter(dbCommand, "testCenterCode", DbType.String, testCenterCode);
            }

            if (!string.IsNullOrEmpty(provinceCode))
            {
                Database.AddInParameter(dbCommand, "provinceCode", DbType.String, provinceCode);
            }
            return Database.ExecuteReader(dbCommand);

           
        }

        /// <summary>
        /// Counts the rows the paged search spans across all pages; its WHERE text and parameters
        /// must stay identical to ExportBmkCheckRecordsByKeyword, or the page totals will disagree.
        /// </summary>
        public int ExportBmkCheckRecordsCountByKeyword(string key, string testing,string provinceCode, string testCenterCode)
        {
            string condition = string.Empty;
            if (!string.IsNullOrEmpty(provinceCode))
            {
                //考区代码判断
                condition += " and substring(WELSAVIO_BMK_CHECK.ZKZH,5,2) = @provinceCode ";
            }
            if (!string.IsNullOrEmpty(testCenterCode))
            {
                //考点代码判断
                condition += " and substring(WELSAVIO_BMK_CHECK.ZKZH,5,6) = @testCenterCode ";
            }

            string sqlString = " select count(*) from WELSAVIO_BMK_CHECK where TESTING=@TESTING and (ZKZH like @KEYWORD or XM like @KEYWORD or SFZH like @KEYWORD) "+condition;
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlString);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "KEYWORD", DbType.String, "%" + key + "%");
            if (!string.IsNullOrEmpty(testCenterCode))

            {
                Database.AddInParameter(dbCommand, "testCenterCode", DbType.String, testCenterCode);
            }

            if (!string.IsNullOrEmpty(provinceCode))
            {
                Database.AddInParameter(dbCommand, "provinceCode", DbType.String, provinceCode);
            }
            return System.Convert.ToInt32(Database.ExecuteScalar(dbCommand));

           
        }

        public int DeleteBmkCheckRecordsByTesting(string testing)
        {
            string sqlString = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING";
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlString);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

      
        public int DeleteBmkChecksByZkzhs(string testing, IEnumerable<string> zkzhs)
        {
            // An empty list returns 0 before any SQL is built, because an empty IN () list is a
            // syntax error; Count() enumerates the sequence, and a null sequence throws
            // ArgumentNullException.
            if (zkzhs.Count() == 0) return 0;

            //组装语句
            string sqlString = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING and ZKZH in (" + SQLHelper.FormatParamsToString(zkzhs) + ")";
            // The ZKZH values go into the IN list as text from SQLHelper.FormatParamsToString;
            // only TESTING is a bound parameter.
            DbCommand dbCommand = GetSqlStringCommand(Database, sqlString);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }
       
        /// <summary>
        /// Builds one row per org with losecount, morecount and nosamecount. The rows are per
        /// region when both province and center are empty, and per site code when either is set.
        /// </summary>
        public DataTable LoadCheckData(string testingSID, string province = "", string center = "")
        {

            List<string> sqlOrg = new List<string>();
            DataTable dt_losecount;

            DataTable dt_morecount;
            DataTable dt_nosamecount;
            // The three count queries get 1=1 as their WHERE fragment, so they bind no @ORG.
            string sql = "1=1";
            // Site codes from both tables of the session, distinct and sorted, decide which org
            // rows appear, including orgs with no differences.
            List<string> allcenterid = LoadCenterListByBMK(testingSID);

            string selectcolum = "";//查询字段判定
            string selectwhere = "";//where条件判定
            if (string.IsNullOrEmpty(province) && string.IsNullOrEmpty(center))
            {
                // where条件为
                selectcolum = "substring(table1.ZKZH,5,2) org";
                selectwhere = "substring(table1.ZKZH, 5, 2)";
                // Region codes are the first two characters of each site code, each kept once;
                // sites 110001 and 110002 both yield 11. A site code shorter than two characters
                // makes Substring throw ArgumentOutOfRangeException.
                foreach (string item in allcenterid)
                {
                    //增加到bmk里面
                    if (!sqlOrg.Contains(item.Substring(0, 2)))
                    {
                        sqlOrg.Add(item.Substring(0, 2));
                    }
                }

            }
            else if (!string.IsNullOrEmpty(province))
            {

                selectcolum = "substring(table1.ZKZH,5,6) org";
                selectwhere = "substring(table1.ZKZH, 5, 6)";

                sqlOrg = allcenterid;
            }
            else
            {

                selectcolum = "substring(table1.ZKZH,5,6) org";
                selectwhere = "substring(table1.ZKZH, 5, 6)";

                sqlOrg = allcenterid;
            }


            // The arguments are the column list, the WHERE fragment and then the GROUP BY
            // expression, so selectwhere serves as the grouping key and must repeat the expression
            // in selectcolum without its org alias.
            dt_losecount = LoadBMKLoseAnswerCount(testingSID, selectcolum, sql, selectwhere);
            dt_morecount = LoadBMKMoreAnswerCount(testingSID, selectcolum, sql, selectwhere);
            dt_nosamecount = LoadNoSameBMKCount(testingSID, selectcolum, sql, selectwhere);
            DataTable returnTable = new DataTable();
            returnTable.Columns.Add("org");
            returnTable.Columns.Add("losecount", typeof(int));
            returnTable.Columns.Add("morecount", typeof(int));
            returnTable.Columns.Add("nosamecount", typeof(int));


            // Each org takes its count from each of the three tables, or 0 where a table has no
            // row for it: org 11 with 3 unmatched check rows and nothing else becomes 11, 3, 0, 0.
            // The Select on returnTable skips an org that was already added.
            foreach (string item in sqlOrg)
            {
                if (returnTable.Select("org='" + item + "'").Length == 0)
                {
                    DataRow[] listA = dt_losecount.Select("org='" + item + "'");
                    DataRow[] listB = dt_morecount.Select("org='" + item + "'");
                    DataRow[] listC = dt_nosamecount.Select("org='" + item + "'");

                    returnTable.Rows.Add(item,
                        listA.Length == 0 ? 0 : listA[0]["losecount"],
                        listB.Length == 0 ? 0 : listB[0]["morecount"],
                        listC.Length == 0 ? 0 : listC[0]["nosamecount"]);

                }




            }
            return returnTable;
        }

        public DataTable LoadBMKLoseAnswerCount(string testingSID, string columnsql, string wheresql, string groupbysql)
        {
            string sql = "select " + columnsql + ",count(*) as losecount from (select WELSAVIO_BMK_CHECK.ZKZH,WELSAVIO_BMK.ZKZH as tempcolum from WELSAVIO_BMK_CHECK left join WELSAVIO_BMK on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING where WELSAVIO_BMK_CHECK.TESTING=@TESTING) as table1 where " + wheresql + " and table1.tempcolum is null group by " + groupbysql;
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);

            DataSet dsReturn = Database.ExecuteDataSet(dbCommand);
            return dsReturn.Tables[0];

        }

        /// <summary>
        /// Counts the reverse case: registration rows of the session that have no check row, per
        /// group, as morecount, under the same rules for the fragments.
        /// </summary>
        public DataTable LoadBMKMoreAnswerCount(string testingSID, string columnsql, string wheresql, string groupbysql)
        {

            string sql = "select " + columnsql + ",count(*) as morecount  from (select WELSAVIO_BMK.ZKZH,WELSAVIO_BMK_CHECK.ZKZH as tempcolum from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + wheresql + " and table1.tempcolum is null group by " + groupbysql;
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);


            DataSet dsReturn = Database.ExecuteDataSet(dbCommand);
            return dsReturn.Tables[0];
        }

        /// <summary>
        /// Counts pairs matched on ZKZH whose name or ID number still differ after tab, line feed,
        /// carriage return and space are stripped from both sides, so "AB " equals "A B". A NULL on
        /// either side makes &lt;&gt; unknown, so that pair is not counted.
        /// </summary>
        public DataTable LoadNoSameBMKCount(string testingSID, string columnsql, string wheresql, string groupbysql)
        {
            //这里需要对考生的身份证号和姓名进行trim()处理
            string sql = "select " + columnsql + ",count(*) as nosamecount from WELSAVIO_BMK table1,WELSAVIO_BMK_CHECK  WHERE table1.ZKZH=WELSAVIO_BMK_CHECK.ZKZH AND table1.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING  and (replace(replace(replace(replace(table1.xm,char(9),''),char(10),''),char(13),''),char(32),'')" +
                "<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.xm,char(9),''),char(10),''),char(13),''),char(32),'') or replace(replace(replace(replace(table1.sfzh,char(9),''),char(10),''),char(13),''),char(32),'')" +
                "<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.sfzh,char(9),''),char(10),''),char(13),''),char(32),'')) and " + wheresql + " group by " + groupbysql;
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);


            DataSet dsReturn = Database.ExecuteDataSet(dbCommand);
            return dsReturn.Tables[0];
        }

        /// <summary>
        /// Lists the unmatched check rows, optionally limited to one region or site, and maps them
        /// to WELSAVIO_BMK through MakeAllFromDataReader; they are ordered by ZKZH prefix, sjkch, ZWH,
        /// sjpc and then ZKZH.
        /// </summary>
        public List<WELSAVIO_BMK> LoadBMKLoseAnswer(string testingSID, string province = "", string center = "")
        {

            string whereSql = getWhereSql(province, center);

            string sql = "select * from (select WELSAVIO_BMK_CHECK.*,WELSAVIO_BMK.ZKZH as tempcolum from WELSAVIO_BMK_CHECK left join WELSAVIO_BMK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING  where WELSAVIO_BMK_CHECK.TESTING=@TESTING) as table1 where " + whereSql + " and table1.tempcolum is null  order by convert(bigint,substring(ZKZH,1,10)),convert(int,sjkch),convert(int,ZWH),convert(int,sjpc),ZKZH";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            addWhereParameter(dbCommand, province, center);
            List<WELSAVIO_BMK> returnList;
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                returnList = WELSAVIO_BMK.MakeAllFromDataReader(reader);
            }

            return returnList;
        }

        /// <summary>
        /// Lists the registration rows that have no check row, under the same optional limit,
        /// ordered by ZKZH prefix, sjkch, sjpc, ZWH and then ZKZH.
        /// </summary>
        public List<WELSAVIO_BMK> LoadBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {

            string whereSql = getWhereSql(province, center);

            string sql = "select * from (select WELSAVIO_BMK.*,WELSAVIO_BMK_CHECK.ZKZH as tempcolum from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING  where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + whereSql + " and table1.tempcolum is null  order by convert(bigint,substring(ZKZH,1,10)),convert(int,sjkch),convert(int,sjpc),convert(int,ZWH),ZKZH";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            addWhereParameter(dbCommand, province, center);


            List<WELSAVIO_BMK> returnList;
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                returnList = WELSAVIO_BMK.MakeAllFromDataReader(reader);
            }

            return returnList;
        }



        /// <summary>
        /// Returns each mismatched pair as one row, with the registration columns followed by the
        /// check columns; the comparison is the stripped one from LoadNoSameBMKCount, and filtering
        /// and ordering use the registration side.
        /// </summary>
        public DataTable LoadNoSameBMK(string testingSID, string province = "", string center = "")
        {

            string whereSql = getWhereSql(province, center);

            //这里需要对考生的身份证号和姓名进行trim()处理
            //将tab，换行符，回车符，空格都过滤掉
            string sql = "select table1.*,WELSAVIO_BMK_CHECK.* from WELSAVIO_BMK as table1,WELSAVIO_BMK_CHECK" +
                "  WHERE table1.ZKZH=WELSAVIO_BMK_CHECK.ZKZH AND table1.TESTING=@TESTING AND WELSAVIO_BMK_CHECK.TESTING=@TESTING " +
                " and (replace(replace(replace(replace(table1.xm,char(9),''),char(10),''),char(13),''),char(32),'')" +
                "<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.xm,char(9),''),char(10),''),char(13),''),char(32),'')" +
                "  or replace(replace(replace(replace(table1.sfzh,char(9),''),char(10),''),char(13),''),char(32),'')" +
                "<>replace(replace(replace(replace(WELSAVIO_BMK_CHECK.sfzh,char(9),''),char(10),''),char(13),''),char(32),'')) and " + whereSql
                + " order by convert(bigint,substring(table1.ZKZH,1,10)),convert(int,table1.sjkch),convert(int,table1.sjpc),convert(int,table1.ZWH),table1.ZKZH";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            addWhereParameter(dbCommand, province, center);


            DataSet dsReturn = Database.ExecuteDataSet(dbCommand);
            return dsReturn.Tables[0];
        }

        /// <summary>
        /// Site codes found in either table for the session; union drops codes that appear in both
        /// tables, and the list comes back sorted.
        /// </summary>
        public List<string> LoadCenterListByBMK(string testingSID)
        {
            List<string> sqlOrg = new List<string>();
            string sql = "SELECT distinct substring(zkzh,5,6) id FROM WELSAVIO_BMK_CHECK where TESTING=@TESTING union SELECT distinct substring(zkzh,5,6) id FROM WELSAVIO_BMK where TESTING=@TESTING order by id ";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);

            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    sqlOrg.Add(reader[0].ToString());
                }
            }

            return sqlOrg;
        }

        public List<string> LoadCenterListByBMKCheck(string testingSID)
        {
            List<string> sqlOrg = new List<string>();
            string sql = "SELECT distinct substring(zkzh,5,6) id FROM WELSAVIO_BMK_CHECK where TESTING=@TESTING order by id ";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);

            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                while (reader.Read())
                {
                    sqlOrg.Add(reader[0].ToString());
                }
            }

            return sqlOrg;
        }

        private string getWhereSql(string province, string center)
        {
            if (string.IsNullOrEmpty(province) && string.IsNullOrEmpty(center))
            {
                return "1=1";
            }
            else if (!string.IsNullOrEmpty(province))
            {
                return "substring(table1.ZKZH,5,2)=@ORG";
            }
            else
            {
                return "substring(table1.ZKZH,5,6)=@ORG";
            }
        }

        private void addWhereParameter(DbCommand dbCommand, string province, string center)
        {
            if (!string.IsNullOrEmpty(province))
            {
                Database.AddInParameter(dbCommand, "ORG", DbType.String, province);
            }
            else if (!string.IsNullOrEmpty(center))
            {
                Database.AddInParameter(dbCommand, "ORG", DbType.String, center);
            }
        }

        /// <summary>
        /// Deletes this session's WELSAVIO_BMK_CHECK rows whose ZKZH is among its check rows that have no
        /// registration match, under the optional region or site limit, and returns the number of
        /// affected rows.
        /// </summary>
        public int DeleteBMKLoseAnswer(string testingSID, string province = "", string center = "")
        {

            string whereSql = getWhereSql(province, center);

            string sql = "delete from WELSAVIO_BMK_CHECK where TESTING=@TESTING and ZKZH in (select table1.ZKZH from (select WELSAVIO_BMK_CHECK.ZKZH, WELSAVIO_BMK.ZKZH as tempcolum from WELSAVIO_BMK_CHECK left join WELSAVIO_BMK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING  where WELSAVIO_BMK_CHECK.TESTING=@TESTING) as table1 where " + whereSql + " and table1.tempcolum is null)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            addWhereParameter(dbCommand, province, center);

            int returndata = Database.ExecuteNonQuery(dbCommand);
            return (returndata);
        }

        #endregion
    }
}

/*
 * Runs SQL against WELSAVIO_BMK through the EntLibSQLiteDAO base helpers: it imports rows from an
 * IDataReader, exports rows filtered by TESTING, keyword or a ZKZH list, and deletes by the same
 * filters. Three methods share one join that finds rows with no WELSAVIO_BMK_CHECK row for the
 * same ZKZH and TESTING and a null session; they count, list or delete those rows. TESTING is
 * always bound as the @TESTING parameter, while region codes and ZKZH lists are put into the SQL
 * text. BuildZkzhQueryByRegionProvince returns a select of ZKZH values whose shape fits the
 * zkzhQuery argument of DeleteBmksByZkzhQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.Struct;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class NSQLiteNCREODIBmkDAO : EntLibSQLiteDAO, TALVEVEX.WELSAVIO.DC.EMS_CBT.DAL.DAO.Inf.INCREODIBmkDAO
    {
        public NSQLiteNCREODIBmkDAO(string connectionString) : base(connectionString) { }



        /// <summary>
        /// Hands the reader, the target table and the TABLE_WELSAVIO_BMK field list to the base
        /// row-by-row import and returns the base class's count.
        /// </summary>
        public int ImportBmkRecords(IDataReader dataReader)
        {
            //“dataReader”不用 Dispose
            return base.ImportRecordsForEach(dataReader, "WELSAVIO_BMK", TABLE_WELSAVIO_BMK.GetFields());
        }

        /// <summary>
        /// Same table and field list as ImportBmkRecords, but uses the base batch import.
        /// </summary>
        public int ImportBmkRecordsForBatch(IDataReader dataReader)
        {
            //“dataReader”不用 Dispose
            return base.ImportRecordsForBatch(dataReader, "WELSAVIO_BMK", TABLE_WELSAVIO_BMK.GetFields());
        }

        /// <summary>
        /// Returns every column of the rows whose TESTING equals the argument, read through the
        /// base reader helper.
        /// </summary>
        public IDataReader ExportBmkRecordsByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_BMK where TESTING=@TESTING";

            return base.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        //根据查询关键字目前是只支持按照准考证号、姓名和身份证号查询
        public IDataReader ExportBmkRecordsByKeyword(string key, string testing)
        {
            // The same @KEYWORD value is matched against ZKZH, XM and SFZH, wrapped in % so it
            // matches anywhere in the column: key "123" becomes "%123%". A null key concatenates
            // to "%%", which matches every non-null value.
            string sql = "select * from WELSAVIO_BMK where TESTING=@TESTING and (ZKZH like @KEYWORD or XM like @KEYWORD or SFZH like @KEYWORD)";
            return base.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "KEYWORD", DbType.String, "%" + key + "%");
            });
        }


        public int DeleteBmkRecordsByTesting(string testing)
        {
            // Returns the affected row count from the base helper.
            string sql = "delete from WELSAVIO_BMK where TESTING=@TESTING";

            int result = base.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });

            return result;
        }

        public int DeleteBmksByZkzhs(string testing, IEnumerable<string> zkzhs)
        {
            // An empty sequence returns 0 without calling the database; Count() enumerates the
            // sequence once before the SQL is built.
            if (zkzhs.Count() == 0)
            {
                return 0;
            }

            // The ZKZH values are written into the SQL text by SQLHelper.FormatParamsToString;
            // only TESTING is a bound parameter.
            string sql = "delete from WELSAVIO_BMK where "
                + "TESTING=@TESTING"
                + " and "
                + "ZKZH in (" + SQLHelper.FormatParamsToString(zkzhs) + ");";

            int result = base.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            return result;
        }

        public int DeleteBmksByZkzhQuery(string testing, string zkzhQuery)
        {
            // zkzhQuery is inserted as it stands and must be SQL that yields ZKZH values, such as
            // the text from BuildZkzhQueryByRegionProvince.
            string sql = "delete from WELSAVIO_BMK where "
                + "TESTING=@TESTING"
                + " and "
                + "ZKZH in (" + zkzhQuery + ")";
            int result = base.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            return result;
        }

        public IDataReader ExportBmkRecordsByZKZH(List<string> ZKZHList, string testingSID)
        {
            // Reader version of the DeleteBmksByZkzhs filter: the ZKZH list is formatted into the
            // text by SQLHelper and TESTING is bound.
            string sql = "select * from WELSAVIO_BMK where TESTING=@TESTING and zkzh in (" + SQLHelper.FormatParamsToString(ZKZHList) + ")";

            return base.ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            });
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal: O'Neil becomes
        /// O''Neil. Null stays null, and concatenating null adds nothing, giving ''.
        /// </summary>
        private static string escapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds the region filter on the alias table1. Province wins when both arguments are
        /// given, and both empty gives "1=1". SQLite substr is 1-based: for ZKZH "ABCD12345678",
        /// province is compared with "12" and center with "123456".
        /// </summary>
        private string getWhereSql(string province, string center)
        {
            if (string.IsNullOrEmpty(province) && string.IsNullOrEmpty(center))
                return "1=1";
            else if (!string.IsNullOrEmpty(province))
                return "substr(table1.ZKZH,5,2)='" + escapeSqlLiteral(province) + "'";
            else
                return "substr(table1.ZKZH,5,6)='" + escapeSqlLiteral(center) + "'";
        }



        /// <summary>
        /// The left joins keep every registration row. tempcolum is null when no check row matches
        /// on ZKZH and TESTING. session is null when there is no arrangement, no state row, or a
        /// null session. The count is over joined rows, so a ZKZH that matches several arrangement
        /// or state rows is counted once for each.
        /// </summary>
        public int CheckCountBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {
            string whereStr = getWhereSql(province, center);

            string sql = "select count(table1.ZKZH) from (select WELSAVIO_BMK.ZKZH, WELSAVIO_BMK_CHECK.ZKZH as tempcolum,csf.session from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING  left join CBT_TR_CANDS arranges on  welsavio_bmk.zkzh=arranges.test_code left join VIEW_CBT_TR_CAND_STATE_FL csf  on arranges.CANDIDATE_SID=csf.CANDIDATE  where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + whereStr + " and table1.tempcolum is null and session is null";

            // The scalar from count() is converted to int.
            return Convert.ToInt32(base.ExecuteScalarBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }));
        }

        public int DeleteBMKMoreAnswer(string testingSID, string province = "", string center = "")
        {
            string whereStr = getWhereSql(province, center);
            // Deletes exactly the ZKZH set that CheckCountBMKMoreAnswer counts. The outer delete
            // and the inner join both use the single @TESTING parameter.
            string sql = "delete from WELSAVIO_BMK where TESTING=@TESTING and "
                + "ZKZH" +
                " in (select table1.ZKZH from (select WELSAVIO_BMK.ZKZH, WELSAVIO_BMK_CHECK.ZKZH as tempcolum,csf.session from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING  left join CBT_TR_CANDS arranges on  welsavio_bmk.zkzh=arranges.test_code left join VIEW_CBT_TR_CAND_STATE_FL csf  on arranges.CANDIDATE_SID=csf.CANDIDATE  where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + whereStr + " and table1.tempcolum is null and session is null)";

            return base.ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            });
        }

        public DataTable SelectBMKMoreAnswerSid(string testingSID, string province = "", string center = "")
        {
            string whereStr = getWhereSql(province, center);
            // Same selection as CheckCountBMKMoreAnswer with arranges.candidate_sid added. It is
            // null where no CBT_TR_CANDS row matches test_code.
            string sql = "select table1.ZKZH,table1.candidate_sid candidate_sid from (select WELSAVIO_BMK.ZKZH, WELSAVIO_BMK_CHECK.ZKZH as tempcolum,csf.session,arranges.candidate_sid from WELSAVIO_BMK left join WELSAVIO_BMK_CHECK  on WELSAVIO_BMK_CHECK.ZKZH=WELSAVIO_BMK.ZKZH  AND WELSAVIO_BMK.TESTING = WELSAVIO_BMK_CHECK.TESTING  left join CBT_TR_CANDS arranges on  welsavio_bmk.zkzh=arranges.test_code left join VIEW_CBT_TR_CAND_STATE_FL csf  on arranges.CANDIDATE_SID=csf.CANDIDATE  where WELSAVIO_BMK.TESTING=@TESTING) as table1 where " + whereStr + " and table1.tempcolum is null and session is null";

            // Only the first table of the returned DataSet is used.
            return base.ExecuteDataSetBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }).Tables[0];
        }

        public string BuildZkzhQueryByRegionProvince(string testingSID, string regionProvince)
        {
            // Only builds SQL text and does not run it. It quotes both values with
            // escapeSqlLiteral and uses the same substr(ZKZH,5,2) slice as the province filter.
            return "select ZKZH from WELSAVIO_BMK where TESTING='" + escapeSqlLiteral(testingSID) + "' and substr(ZKZH,5,2)='" + escapeSqlLiteral(regionProvince) + "'";
        }


        public string BuildZkzhQueryByRegionProvinceAndAssessments(string testingSID, string regionProvince, string assessmentFormatStr)
        {
            throw new NotImplementedException();
        }
    }
}

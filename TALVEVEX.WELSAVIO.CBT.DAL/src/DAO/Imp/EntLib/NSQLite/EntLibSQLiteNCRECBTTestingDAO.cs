/*
 * Reads and writes rows of the WELSAVIO_CBT_TTS table through the EntLib SQLite base class, and
 * can wipe every row tied to one testing. Each method builds a SQL string, and a delegate adds the
 * named parameters to the command before the base helper runs it. Queries map rows either through
 * WELSAVIO_CBT_TESTING.MakeFromDataReader or field by field through SQLValue.
 * ClearAllDataByTestingCode resolves the code to a SID first, because every dependent table is
 * keyed by that SID.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// ModelDAO
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingDAO : EntLibSQLiteDAO, INCRECBTTestingDAO
    {
        #region Constructor

        public EntLibSQLiteNCRECBTTestingDAO(string connectionString) : base(connectionString) { }

        #endregion


        #region Insert

        /// <summary>
        /// CREATE_TIME is never taken from the entity: SQLite stamps it with the local time as
        /// fixed-width 'YYYY-MM-DD HH:MM:SS' text, and the ordered queries below rely on that
        /// format.
        /// </summary>
        public int InsertTesting(WELSAVIO_CBT_TESTING entity)
        {
            string sqlstr = "insert into WELSAVIO_CBT_TTS(SID,NAME,CODE,CREATE_TIME,EXAM) values(@SID,@NAME,@CODE,datetime('now', 'localtime'),@EXAM)";
            // Parameter names are the placeholders without '@'. The method returns whatever
            // ExecuteNonQueryBySql returns.
            return ExecuteNonQueryBySql(sqlstr, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "CODE", DbType.String, entity.CODE);
                Database.AddInParameter(command, "EXAM", DbType.String, entity.EXAM);
            });
        }

        #endregion

        #region Delete

        public int DeleteTestingBySID(string testingSID)
        {
            // Only the testing row itself is removed here. Rows in the other tables that reference
            // this SID are removed only by ClearAllDataByTestingCode.
            string sqlstr = "delete from WELSAVIO_CBT_TTS where SID=@SID";
            return ExecuteNonQueryBySql(sqlstr, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, testingSID);
            });
        }

        #endregion

        #region Update

        public int UpdateTestingNameBySID(string testingSID, string testingName)
        {
            // A SID that matches no row changes nothing, and the base helper's result is passed
            // back unchanged.
            string sqlstr = "update WELSAVIO_CBT_TTS set NAME=@NAME where SID=@SID";
            return ExecuteNonQueryBySql(sqlstr, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "NAME", DbType.String, testingName);
                Database.AddInParameter(command, "SID", DbType.String, testingSID);
            });
        }

        #endregion

        #region Query

        public WELSAVIO_CBT_TESTING LoadTestingBySID(string testingSID)
        {
            string sqlstr = "select * from WELSAVIO_CBT_TTS where SID=@SID";
            using (IDataReader reader = ExecuteReaderBySql(sqlstr, delegate(DbCommand command)
                                                                      {
                                                                          Database.AddInParameter(command, "SID", DbType.String, testingSID);
                                                                      }))
            {
                return WELSAVIO_CBT_TESTING.MakeFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING> LoadTestingBasicInfosOrderCTAsc()
        {
            // CREATE_TIME is text in a fixed-width format, so text order is also time order. Its
            // resolution is one second, so rows created in the same second have no defined order
            // among themselves.
            string sqlstr = "select * from WELSAVIO_CBT_TTS order by CREATE_TIME asc";
            using (IDataReader reader = ExecuteReaderBySql(sqlstr, null))
            {
                List<WELSAVIO_CBT_TESTING> ls = new List<WELSAVIO_CBT_TESTING>();
                while (reader.Read())
                {
                    // The constructor arguments are positional in the order SID, EXAM,
                    // CREATE_TIME, NAME, CODE. Because the string arguments share a type, swapping
                    // two of them compiles but fills the wrong fields.
                    WELSAVIO_CBT_TESTING entity = new WELSAVIO_CBT_TESTING(SQLValue.GetString(reader["SID"]),SQLValue.GetString(reader["EXAM"]),SQLValue.GetDateTime(reader["CREATE_TIME"]),SQLValue.GetString(reader["NAME"]),SQLValue.GetString(reader["CODE"]));
                    ls.Add(entity);
                }
                return ls;
            }
        }

        /// <summary>
        /// This overload does the same as the one above, but keeps only rows whose NAME contains
        /// the keyword.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING> LoadTestingBasicInfosOrderCTAsc(string keyword)
        {
            string sqlstr = "select * from WELSAVIO_CBT_TTS where name like @kw order by CREATE_TIME asc";
            using (IDataReader reader = ExecuteReaderBySql(sqlstr, delegate(DbCommand command)
            {
                // For example, the keyword "math" becomes "%math%". A null keyword formats as
                // "%%", which matches every non-null NAME. A '%' or '_' inside the keyword acts as
                // a wildcard, not a literal character.
                Database.AddInParameter(command, "kw", DbType.String, string.Format("%{0}%", keyword));
            }))
            {
                List<WELSAVIO_CBT_TESTING> ls = new List<WELSAVIO_CBT_TESTING>();
                while (reader.Read())
                {
                    WELSAVIO_CBT_TESTING entity = new WELSAVIO_CBT_TESTING(SQLValue.GetString(reader["SID"]), SQLValue.GetString(reader["EXAM"]), SQLValue.GetDateTime(reader["CREATE_TIME"]), SQLValue.GetString(reader["NAME"]), SQLValue.GetString(reader["CODE"]));
                    ls.Add(entity);
                }
                return ls;
            }
        }

        public WELSAVIO_CBT_TESTING LoadTestingByMaxCreateTime()
        {
            // The descending order with LIMIT 1 picks the latest-stamped row. If two rows share
            // the newest second, which one comes back is not defined.
            string sqlstr = "select * from WELSAVIO_CBT_TTS order by CREATE_TIME desc limit 1";
            using (IDataReader reader = ExecuteReaderBySql(sqlstr, null))
            {
                return WELSAVIO_CBT_TESTING.MakeFromDataReader(reader);
            }
        }

        public int LoadTestingCountByName(string testingName)
        {
            string sqlstr = "select count(*) from WELSAVIO_CBT_TTS where NAME=@NAME";
            // count(*) always yields exactly one row, so the scalar is present even when the name
            // matches nothing, and SQLValue.GetInt turns it into an int.
            return SQLValue.GetInt(ExecuteScalarBySql(sqlstr, delegate(DbCommand command)
                                                                  {
                                                                      Database.AddInParameter(command, "NAME", DbType.String, testingName);
                                                                  }));
        }

        public WELSAVIO_CBT_TESTING LoadTestingByCode(string testingCode)
        {
            string sqlstr = "select * from WELSAVIO_CBT_TTS where CODE=@CODE";
            using (IDataReader reader = ExecuteReaderBySql(sqlstr, delegate(DbCommand command)
                                                                      {
                                                                          Database.AddInParameter(command, "CODE", DbType.String, testingCode);
                                                                      }))
            {
                return WELSAVIO_CBT_TESTING.MakeFromDataReader(reader);
            }
        }

        #endregion

        #region 清除考试所有数据

        /// <summary>
        /// 清除考试所有数据
        /// </summary>
        public void ClearAllDataByTestingCode(string testingCode)
        {
            // The code is resolved to the testing's SID because every table cleared below links to
            // the testing by SID, not by code. An unknown code returns early and deletes nothing.
            WELSAVIO_CBT_TESTING testing = LoadTestingByCode(testingCode);
            if (testing == null) return;

            // This must run before WELSAVIO_CBT_TT_CANDS is cleared, because the subquery
            // finds the candidate rows through that link table; reversing the order would leave
            // the candidate records behind.
            string sqlstr = "delete from WELSAVIO_TEST_CANDS where sid in ( select CANDIDATE from WELSAVIO_CBT_TT_CANDS where TESTING=@TESTING)";
            ExecuteNonQueryBySql(sqlstr, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing.SID);
            });

            // Each call removes the rows whose TESTING column equals the SID. Apart from the
            // candidate step above, which must come before the WELSAVIO_CBT_TT_CANDS delete, this
            // method imposes no order between these tables.
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_CENTS", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_ROOMS", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_ARRAS", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_CANDS", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_OPENS", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_ASSES", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_ASSE_PAPES", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_CBT_TT_PAPES", testing.SID);
            DeleteDataByTestingSid("WELSAVIO_BMK", testing.SID);

            // The testing row goes last. If an earlier statement throws, LoadTestingByCode can
            // still find the testing, so a repeated call can finish the clear.
            DeleteTestingBySID(testing.SID);
        }

        private void DeleteDataByTestingSid(string tableName, string testingSid)
        {
            // A table name cannot be a bound parameter, so it is concatenated into the SQL; the
            // only callers pass fixed literals. Every table named by a caller must have a TESTING
            // column.
            string sqlstr = "delete from " + tableName + " where TESTING=@TESTING";
            ExecuteNonQueryBySql(sqlstr, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testingSid);
            });
        }

        #endregion
    }
}

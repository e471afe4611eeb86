/*
 * Manages testing centers stored in the WELSAVIO_CBT_TT_CENTS table of a SQLite database. Each
 * method passes its SQL and a lambda to a helper of EntLibSQLiteDAO, and the lambda adds named
 * string parameters to the command that the helper creates before running it. Each write and
 * lookup is scoped to a testing through the TESTING column, so a center is identified by its own
 * SID together with its testing's SID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Data access for testing centers on SQLite, built on the helpers of EntLibSQLiteDAO and the
    /// Database object it exposes.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingCenterDAO : EntLibSQLiteDAO, INCRECBTTestingCenterDAO
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteNCRECBTTestingCenterDAO(string connectionString): base(connectionString)
        {

        }
        #endregion

        #region INCRECBTTestingCenterDAO 成员

        /// <summary>
        /// Inserts one center together with the SID of its parent testing. The int result is
        /// whatever ExecuteNonQueryBySql returns for the statement.
        /// </summary>
        public int InsertTestingCenter(WELSAVIO_CBT_TESTING_CENTER entity)
        {
            string sql = "insert into WELSAVIO_CBT_TT_CENTS"
                + "(SID,NAME,CODE,TESTING)"
                + " values(@SID,@NAME,@CODE,@TESTING)";

            return base.ExecuteNonQueryBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, "CODE", System.Data.DbType.String, entity.CODE);
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, entity.TESTING);
                }
            );
        }
        /// <summary>
        /// Overwrites NAME and CODE of the center that matches both SID and TESTING. A center under
        /// a different testing stays unchanged even when its SID matches, and neither key can be
        /// changed here.
        /// </summary>
        public int UpdateTestingCenterBySID(WELSAVIO_CBT_TESTING_CENTER entity)
        {
            string sql = "update WELSAVIO_CBT_TT_CENTS set NAME=@NAME,CODE=@CODE where SID=@SID and TESTING=@TESTING";

            return base.ExecuteNonQueryBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                    this.Database.AddInParameter(command, "NAME", System.Data.DbType.String, entity.NAME);
                    this.Database.AddInParameter(command, "CODE", System.Data.DbType.String, entity.CODE);
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, entity.TESTING);
                }
            );
        }

        /// <summary>
        /// Takes the testing first and the center SID second, the reverse of the order of the
        /// placeholders in the SQL. A row is removed only when both match.
        /// </summary>
        public int DeleteTestingCenterBySID(string testing, string testingCenterSID)
        {
            string sql = "delete from WELSAVIO_CBT_TT_CENTS where SID=@SID and TESTING=@TESTING";

            return base.ExecuteNonQueryBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "SID", System.Data.DbType.String, testingCenterSID);
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                }
            );
            
        }

        /// <summary>
        /// Returns every center of one testing. MakeAllFromDataReader builds the list while the
        /// reader is open, and the using block closes the reader afterwards.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_CENTER> LoadTestingCentersByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TT_CENTS where TESTING=@TESTING";
            using (IDataReader reader = base.ExecuteReaderBySql(sql,
                command =>
                {
                    this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                }))
            {
                return WELSAVIO_CBT_TESTING_CENTER.MakeAllFromDataReader(reader);
            }
        }
        #endregion
    }
}

/*
 * Stores the test centres of a sitting in WELSAVIO_CBT_TESTING_CENTERS and reads them back per
 * sitting. Each method binds its values as parameters through the base helper. Writes return the
 * affected-row count, and the read builds its list before the reader is disposed. Update and
 * delete match on both SID and TESTING, so a row can only be reached through the sitting it was
 * inserted under.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
	/// <summary>
	/// 连接微软SQLServer的DAO
	/// </summary>
	public class EntLibMSSQLNCRECBTTestingCenterDAO : EntLibMSSQLDAO, INCRECBTTestingCenterDAO
	{
		/// <summary>
		/// 连接数据库的初始化构造函数
		/// </summary>
		/// <param name="connectionString">数据库的连接字符串</param>
		public EntLibMSSQLNCRECBTTestingCenterDAO(string connectionString)
			: base(connectionString) { }

        #region INCRECBTTestingCenterDAO 成员

        public int InsertTestingCenter(WELSAVIO_CBT_TESTING_CENTER entity)
        {
            // The SID comes from the caller's entity; this method does not generate one.
            string sql = "insert into WELSAVIO_CBT_TESTING_CENTERS(SID,NAME,CODE,TESTING) values(@SID,@NAME,@CODE,@TESTING)";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "SID", DbType.String, entity.SID);
            Database.AddInParameter(dbc, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(dbc, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(dbc, "TESTING", DbType.String, entity.TESTING);

            return Database.ExecuteNonQuery(dbc);
        }

        public int UpdateTestingCenterBySID(WELSAVIO_CBT_TESTING_CENTER entity)
        {
            // TESTING appears only in the WHERE clause, so this cannot move a centre to another
            // sitting. A wrong TESTING value matches nothing, and the method returns 0.
            string sql = "update WELSAVIO_CBT_TESTING_CENTERS set NAME=@NAME,CODE=@CODE where SID=@SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "SID", DbType.String, entity.SID);
            Database.AddInParameter(dbc, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(dbc, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(dbc, "TESTING", DbType.String, entity.TESTING);

            return Database.ExecuteNonQuery(dbc);
        }

        public int DeleteTestingCenterBySID(string testing, string testingCenterSID)
        {
            // Deletes only rows with this SID in this sitting, and returns 0 when the pair is not
            // found.
            string sql = "delete from WELSAVIO_CBT_TESTING_CENTERS where SID=@SID and TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "SID", DbType.String, testingCenterSID);
            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbc);
        }

        public List<WELSAVIO_CBT_TESTING_CENTER> LoadTestingCentersByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_CENTERS where TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return WELSAVIO_CBT_TESTING_CENTER.MakeAllFromDataReader(dr);
            }
        }
		#endregion
	}
}

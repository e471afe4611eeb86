/*
 * Stores and queries rows in WELSAVIO_CBT_TESTING_ARRANGES that tie a candidate to a sitting
 * (TESTING), to a TESTING_OPEN value and to an integer TESTING_ASSESSMENT value. Every method
 * builds a parameterised SQL text command through the base class helper and binds its values with
 * Database.AddInParameter. It then either runs the command for an affected-row count or reads the
 * rows through a data reader. Writes return the count reported by ExecuteNonQuery, so a delete
 * that matches nothing returns 0 rather than failing. Every read is scoped by TESTING, and each
 * reader is disposed before the method returns.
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
	public class EntLibMSSQLNCRECBTTestingArrangeDAO : EntLibMSSQLDAO, INCRECBTTestingArrangeDAO
    {
		#region 构造”数据库操作对象“实例
		/// <summary>
		/// 连接数据库的初始化构造函数
		/// </summary>
		/// <param name="connectionString">数据库的连接字符串</param>
		public EntLibMSSQLNCRECBTTestingArrangeDAO(string connectionString)
			: base(connectionString) { } 
		#endregion

        #region INCRECBTTestingArrangeDAO 成员

        public int InsertTestingArrange(WELSAVIO_CBT_TESTING_ARRANGE entity)
        {
            // All four columns come from the entity. TESTING_ASSESSMENT is bound as Int32 while
            // the other three are strings, so the entity must hold an integer value there.
            string sql = "insert into WELSAVIO_CBT_TESTING_ARRANGES(TESTING_CANDIDATE,TESTING_OPEN,TESTING_ASSESSMENT,TESTING) values(@TESTING_CANDIDATE,@TESTING_OPEN,@TESTING_ASSESSMENT,@TESTING)";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING_CANDIDATE", DbType.String, entity.TESTING_CANDIDATE);
            Database.AddInParameter(dbc, "TESTING_OPEN", DbType.String, entity.TESTING_OPEN);
            Database.AddInParameter(dbc, "TESTING_ASSESSMENT", DbType.Int32, entity.TESTING_ASSESSMENT);
            Database.AddInParameter(dbc, "TESTING", DbType.String, entity.TESTING);

            return Database.ExecuteNonQuery(dbc);
        }

        public int DeleteTestingArrangesByTesting(string testing)
        {
            // Removes every arrangement row of the sitting in one statement. The result is the
            // number of rows removed; for example, a sitting with 30 arrangement rows returns 30.
            string sql = "delete from WELSAVIO_CBT_TESTING_ARRANGES where TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbc);
        }

        public int DeleteTestingArrange(string testing, string testingOpen, string testingCandidate)
        {
            // All three keys must match. A candidate arranged under two TESTING_OPEN values in the
            // same sitting loses only the row for the given one.
            string sql = "delete from WELSAVIO_CBT_TESTING_ARRANGES where TESTING_CANDIDATE=@TESTING_CANDIDATE and TESTING_OPEN=@TESTING_OPEN and TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING_CANDIDATE", DbType.String, testingCandidate);
            Database.AddInParameter(dbc, "TESTING_OPEN", DbType.String, testingOpen);
            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(dbc);
        }

        public List<WELSAVIO_CBT_TESTING_ARRANGE> LoadTestingArrangesByTesting(string testing)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_ARRANGES where TESTING=@TESTING";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                // MakeAllFromDataReader returns a List, so all rows are read before the using
                // block disposes the reader.
                return WELSAVIO_CBT_TESTING_ARRANGE.MakeAllFromDataReader(dr);
            }
        }

        public List<WELSAVIO_CBT_TESTING_ARRANGE> LoadTestingArrangesByTestingOpen(string testing, string testingOpenSID)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_ARRANGES where TESTING=@TESTING and TESTING_OPEN=@TESTING_OPEN";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbc, "TESTING_OPEN", DbType.String, testingOpenSID);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return WELSAVIO_CBT_TESTING_ARRANGE.MakeAllFromDataReader(dr);
            }
        }

        public List<string> LoadTestingCandidateSIDsByTestingOpen(string testing, string testingOpenSID)
        {
            // Only the TESTING_CANDIDATE column is selected, and the same name is passed to
            // MakeFieldAllFromDataReader below. Renaming one without the other breaks the read.
            string sql = "select TESTING_CANDIDATE from WELSAVIO_CBT_TESTING_ARRANGES where TESTING=@TESTING and TESTING_OPEN=@TESTING_OPEN";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbc, "TESTING_OPEN", DbType.String, testingOpenSID);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(dr, "TESTING_CANDIDATE");
            }
        }

        public string LoadTestingOpenSIDByCandidateSID(string testing, string candidateSID)
        {
            // Finds the TESTING_OPEN a candidate is arranged under within one sitting. The query
            // puts no limit on rows, so a candidate with several arrangements hands more than one
            // TESTING_OPEN value to the reader.
            string sql = "select TESTING_OPEN from WELSAVIO_CBT_TESTING_ARRANGES where TESTING=@TESTING and TESTING_CANDIDATE=@TESTING_CANDIDATE";
            System.Data.Common.DbCommand dbc = base.GetSqlStringCommand(Database, sql);

            Database.AddInParameter(dbc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbc, "TESTING_CANDIDATE", DbType.String, candidateSID);

            using (System.Data.IDataReader dr = Database.ExecuteReader(dbc))
            {
                return SQLValue.MakeFieldFromDataReader<string>(dr, "TESTING_OPEN");
            }
        } 

		#endregion
	}
}

/*
 * Reads and writes rows of WELSAVIO_CBT_TESTING_ASSESSMENTS on SQL Server. Each method builds a
 * text command through the inherited GetSqlStringCommand and binds every value with
 * Database.AddInParameter, so no input is spliced into SQL text. Writes return the row count from
 * ExecuteNonQuery, and reads hand the open reader to the entity's static MakeFromDataReader or
 * MakeAllFromDataReader. The methods share only the inherited Database and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLNCRECBTTestingAssessmentDAO : EntLibMSSQLDAO, INCRECBTTestingAssessmentDAO
    {
        public EntLibMSSQLNCRECBTTestingAssessmentDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertTestingAssessment(WELSAVIO_CBT_TESTING_ASSESSMENT entity)
        {
            string sql = "insert into WELSAVIO_CBT_TESTING_ASSESSMENTS(SID,NAME,CODE,GRADE,TIMING_DURATION,BEGIN_TIME,END_TIME,TESTING) values(@SID,@NAME,@CODE,@GRADE,@TIMING_DURATION,@BEGIN_TIME,@END_TIME,@TESTING)";

            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(sqlCommand, "SID", DbType.String, entity.SID);
            Database.AddInParameter(sqlCommand, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(sqlCommand, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(sqlCommand, "GRADE", DbType.String, entity.GRADE);
            Database.AddInParameter(sqlCommand, "TIMING_DURATION", DbType.String, entity.TIMING_DURATION);
            // Only the two time columns bind as DbType.DateTime and pass through
            // SQLValue.FromDateTime; every other column, including GRADE and TIMING_DURATION,
            // binds as a string.
            Database.AddInParameter(sqlCommand, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
            Database.AddInParameter(sqlCommand, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));
            Database.AddInParameter(sqlCommand, "TESTING", DbType.String, entity.TESTING);

            // ExecuteNonQuery returns the number of rows inserted, which is 1 when the insert
            // succeeds.
            return Database.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// 根据考试安排SID删除安排
        /// </summary>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        public int DeleteTestingAssessmentBySID(string assessmentSID)
        {
            string sql = "delete from WELSAVIO_CBT_TESTING_ASSESSMENTS where SID=@SID";

            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(sqlCommand, "SID", DbType.String, assessmentSID);

            // A SID that matches no row deletes nothing and returns 0 rather than throwing.
            return Database.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// 根据考试安排SID更新安排名称
        /// </summary>
        /// <param name="assessmentSID"></param>
        /// <param name="assessmentName"></param>
        /// <returns></returns>
        public int UpdateTestingAssessmentNameBySID(string assessmentSID, string assessmentName)
        {
            string sql = "update WELSAVIO_CBT_TESTING_ASSESSMENTS set NAME=@NAME where SID=@SID";

            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            // The parameters are added in a different order from their placeholders; SQL Server
            // binds named parameters by name, so the order does not matter.
            Database.AddInParameter(sqlCommand, "SID", DbType.String, assessmentSID);
            Database.AddInParameter(sqlCommand, "NAME", DbType.String, assessmentName);

            return Database.ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// 根据考试安排SID获取安排信息
        /// </summary>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        public WELSAVIO_CBT_TESTING_ASSESSMENT LoadTestingAssessmentBySID(string assessmentSID)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_ASSESSMENTS where SID=@SID";

            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(sqlCommand, "SID", DbType.String, assessmentSID);

            // The entity must be mapped inside this using block, because the reader is disposed as
            // soon as the block ends.
            using (IDataReader dr = Database.ExecuteReader(sqlCommand))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT.MakeFromDataReader(dr);
            }
        }

        public List<WELSAVIO_CBT_TESTING_ASSESSMENT> LoadTestingAssessmentsBySIDs(IEnumerable<string> assessmentSIDs)
        {
            // An empty input returns at once, because it would otherwise produce "in ()", which is
            // invalid SQL.
            if (assessmentSIDs.Count() == 0)
            {
                return new List<WELSAVIO_CBT_TESTING_ASSESSMENT>();
            }

            // The SIDs are copied into a list once, so the placeholder text and the bound values
            // come from the same sequence in the same order.
            List<string> sids = assessmentSIDs.ToList();

            // Each SID gets a numbered placeholder; for example ["a","b","c"] gives "where SID in
            // (@SID0,@SID1,@SID2)".
            var sql = "select * from WELSAVIO_CBT_TESTING_ASSESSMENTS where SID in (" + string.Join(",", sids.Select((sid, index) => "@SID" + index)) + ")";
            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            for (int i = 0; i < sids.Count; i++)
            {
                // Each value is bound under the same index as its placeholder above, so SID1
                // carries sids[1].
                Database.AddInParameter(sqlCommand, "SID" + i, DbType.String, sids[i]);
            }

            using (IDataReader dr = Database.ExecuteReader(sqlCommand))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 根据考次id获取安排信息列表
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        public List<WELSAVIO_CBT_TESTING_ASSESSMENT> LoadTestingAssessmentsByTesting(string testing)
        {
            // This matches every assessment whose TESTING column equals the session key, and
            // returns an empty list when none match.
            string sql = "select * from WELSAVIO_CBT_TESTING_ASSESSMENTS where TESTING=@TESTING";

            DbCommand sqlCommand = GetSqlStringCommand(Database, sql);

            Database.AddInParameter(sqlCommand, "TESTING", DbType.String, testing);

            using (IDataReader dr = Database.ExecuteReader(sqlCommand))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT.MakeAllFromDataReader(dr);
            }
        }
    }
}

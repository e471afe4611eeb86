/*
 * Reads and writes rows of CBT_TR_CANDIDATE_ASSESSMENTS, which links candidates to assessments
 * within a testing, on SQL Server through the Enterprise Library Database object inherited from
 * EntLibMSSQLDAO. Every method builds a SQL string, turns it into a DbCommand with
 * GetSqlStringCommand, adds typed parameters and runs it with ExecuteReader, ExecuteNonQuery or
 * ExecuteScalar. Nearly every query is scoped by the TESTING parameter, with CANDIDATE and
 * ASSESSMENT narrowing it further. The import methods pass the table name and its field list to
 * base-class import routines. The export methods return open readers to the caller, while the load
 * methods read rows into entities or lists and dispose their readers before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using NHibernate.Cfg;
using NHibernate;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 应试人员-测试表DAO接口 针对SQLServer的实现
    /// </summary>
    public class EntLibMSSQLCBTTRCandidateAssessmentDAO : EntLibMSSQLDAO, ICBTTRCandidateAssessmentDAO, ICBTRecordImport
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public EntLibMSSQLCBTTRCandidateAssessmentDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTRecordImport 成员
        /// <summary>
        /// 导入应试人员测试记录
        /// </summary>
        /// <param name="dataReader">待导入的数据表读取器</param>
        /// <returns>导入的记录数</returns>
        public int ImportCandidateAssessmentRecords(IDataReader dataReader)
        {
            // Row-by-row import: the target table name and the column list from
            // TABLE_CBT_TR_CANDIDATE_ASSESSMENTS.GetFields() go to the inherited
            // ImportRecordsForEach, and its count is returned unchanged.
            return this.ImportRecordsForEach(dataReader,
                "CBT_TR_CANDIDATE_ASSESSMENTS",
                TABLE_CBT_TR_CANDIDATE_ASSESSMENTS.GetFields());
        }
        /// <summary>
        /// 为批量插入导入应试人员测试记录
        /// </summary>
        /// <param name="dataReader">待导入的数据表读取器</param>
        /// <returns>导入的记录数</returns>
        public int ImportCandidateAssessmentRecordsForBatch(IDataReader dataReader)
        {
            // Same table and field list as the per-row import, handed to the inherited batch
            // import routine instead.
            return this.ImportRecordsForBatch(dataReader,
                "CBT_TR_CANDIDATE_ASSESSMENTS",
                TABLE_CBT_TR_CANDIDATE_ASSESSMENTS.GetFields());
        }
        /// <summary>
        /// 导出指定考试的应试人员测试记录
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <returns>数据表读取器</returns>
        public IDataReader ExportCandidateAssessmentRecordsByTesting(string testing)
        {
            string sql = "select * from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // The reader is not wrapped in a using block here, so the caller owns it and must
            // dispose it after reading all rows for the testing.
            return Database.ExecuteReader(dc);
        }
        /// <summary>
        /// 导出应试人员测试记录
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidates">应试人员SID列表</param>
        /// <returns>数据表读取器</returns>
        public IDataReader ExportCandidateAssessmentRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // An empty candidate list yields "in(null)", which matches no rows under SQL
            // comparison rules, so the caller gets an empty reader instead of a syntax error from
            // "in()". Only TESTING is bound as a parameter; the candidate list text comes from
            // SQLHelper.FormatParamsToString.
            string sql = "select * from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE in(" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + ")";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // As with the export by testing, the returned reader stays open and must be disposed
            // by the caller.
            return Database.ExecuteReader(dc);
        }
        /// <summary>
        /// 删除指定考试的应试人员测试记录
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <returns>删除的记录数</returns>
        public int DeleteCandidateAssessmentRecordsByTesting(string testing)
        {
            string sql = "delete from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // Returns the number of rows removed, which is 0 when the testing has no assignments.
            return Database.ExecuteNonQuery(dc);
        }
        #endregion

        #region 数据处理
        /// <summary>
        /// 新增应试人员测试
        /// </summary>
        /// <param name="entity">应试人员测试实体</param>
        /// <returns>新增数：1-成功；否则失败</returns>
        public int InsertCandidateAssessment(CBT_TR_CANDIDATE_ASSESSMENT entity)
        {
            // CREATE_TIME is set by the server's getdate() instead of a value from the entity.
            // ABEND_HANDLING_MODE is not in the column list, so the new row gets whatever the
            // table gives it when the column is left out.
            string sql = "insert into CBT_TR_CANDIDATE_ASSESSMENTS(CANDIDATE,ASSESSMENT,TESTING,CREATE_TIME,USING_STATE)"
                       + " values(@CANDIDATE,@ASSESSMENT,@TESTING,getdate(),@USING_STATE)";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, entity.CANDIDATE);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
            Database.AddInParameter(dc, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dc, "USING_STATE", DbType.Int32, entity.USING_STATE);
            // Returns ExecuteNonQuery's affected-row count, which is 1 when the insert succeeds.
            return Database.ExecuteNonQuery(dc);
        }
        /// <summary>
        /// 更新应试人员测试的使用状态
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员的SID</param>
        /// <param name="assessment">考试方案SID</param>
        /// <param name="usingState">使用状态</param>
        /// <returns>影响行数</returns>
        public int UpdateCandidateAssessmentUsingState(string testing, string candidate, string assessment, int usingState)
        {
            // The update matches on all three keys, so it only touches the one testing, candidate
            // and assessment combination; the return value is 0 when no such row exists.
            string sql = @"update CBT_TR_CANDIDATE_ASSESSMENTS set 
                           USING_STATE=@USING_STATE                        
                           where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // SQLValue.FromInt passes null instead of int.MinValue, so that sentinel is not
            // written as a number.
            Database.AddInParameter(dc, "USING_STATE", DbType.Int32, SQLValue.FromInt(usingState));
            return Database.ExecuteNonQuery(dc);
        }
        /// <summary>
        /// 更新应试人员测试的考试异常处理方式
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员的SID</param>
        /// <param name="assessment">考试方案SID</param>
        /// <param name="abendHandlingMode">考试异常处理方式</param>
        /// <returns>影响行数</returns>
        public int UpdateCandidateAssessmentAbendHandlingMode(string testing, string candidate, string assessment, int abendHandlingMode)
        {
            string sql = @"update CBT_TR_CANDIDATE_ASSESSMENTS set 
                           ABEND_HANDLING_MODE=@ABEND_HANDLING_MODE                        
                           where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // The same int.MinValue-to-null conversion as the using-state update, applied to the
            // abend handling mode.
            Database.AddInParameter(dc, "ABEND_HANDLING_MODE", DbType.Int32, SQLValue.FromInt(abendHandlingMode));
            return Database.ExecuteNonQuery(dc);
        }
        /// <summary>
        /// 删除所分配的应试人员测试
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员的SID</param>
        /// <param name="assessment">考试方案SID</param>
        /// <returns>影响行数</returns>
        public int DeleteCandidateAssessment(string testing, string candidate, string assessment)
        {
            string sql = "delete from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            // The delete needs all three keys to match, so other assessments for the same
            // candidate are kept.
            return Database.ExecuteNonQuery(dc);
        }
        /// <summary>
        /// 删除应试人员的应试人员测试
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidates">应试人员SID列表</param>
        /// <returns>影响行数</returns>
        public int DeleteCandidateAssessmentByCandidates(string testing, IEnumerable<string> candidates)
        {
            // An empty list returns 0 before the database is called, which avoids building "in()",
            // a syntax error in SQL Server.
            if(candidates.Count()==0)
                return 0;
            
            string sql = "delete from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE in(" + SQLHelper.FormatParamsToString(candidates) + ")";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dc);
        }
        
        /// <summary>
        /// 删除应试人员的应试人员测试
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidateQuery">查询应试人员SID的子查询语句</param>
        /// <returns>影响行数</returns>
        public int DeleteCandidateAssessmentByCandidateQuery(string testing, string candidateQuery)
        {
            // The caller's text becomes the body of the IN clause as written. It must yield a
            // single column of candidate SIDs; only TESTING is bound as a parameter.
            string sql = "delete from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery+")";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dc);
        }
        #endregion

        #region 数据加载
        /// <summary>
        /// 根据应试人员SID获取应试人员测试列表
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员SID</param>
        /// <returns>实体</returns>
        public List<CBT_TR_CANDIDATE_ASSESSMENT> LoadCandidateAssessmentsByCandidate(string testing, string candidate)
        {
            string sql = "select * from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE=@CANDIDATE";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            // The using block disposes the reader once MakeAllFromDataReader has read it to the
            // end, so the returned list holds no open database resource.
            using (IDataReader reader = Database.ExecuteReader(dc))
            {
                return CBT_TR_CANDIDATE_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }
        /// <summary>
        /// 根据考试方案SID获取应试人员测试列表
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="assessment">考试方案SID</param>
        /// <returns>实体</returns>
        public List<CBT_TR_CANDIDATE_ASSESSMENT> LoadCandidateAssessmentsByAssessment(string testing, string assessment)
        {
            string sql = "select * from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            using (IDataReader reader = Database.ExecuteReader(dc))
            {
                return CBT_TR_CANDIDATE_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }
        /// <summary>
        /// 根据应试人员SID获取应试人员所分配的考试方案SID列表
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员SID</param>
        /// <returns>考试方案SID列表</returns>
        public List<string> LoadAssessmentSIDsByCandidate(string testing, string candidate)
        {
            // Only the ASSESSMENT column is selected, so no entity mapping is needed.
            string sql = "select ASSESSMENT from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE=@CANDIDATE";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            using (IDataReader reader = Database.ExecuteReader(dc))
            {
                List<string> sids = new List<string>();
                while (reader.Read())
                {
                    // Convert.ToString turns a DBNull ASSESSMENT into an empty string, not null.
                    sids.Add(Convert.ToString(reader["ASSESSMENT"]));
                }
                return sids;
            }
        }
        /// <summary>
        /// 根据应试人员SID和使用状态获取应试人员所分配的考试方案SID列表
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员SID</param>
        /// <param name="usingState">使用状态</param>
        /// <returns>考试方案SID列表</returns>
        public List<string> LoadAssessmentSIDsByCandidateAndUsingState(string testing, string candidate, int usingState)
        {
            string sql = "select ASSESSMENT from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING and CANDIDATE=@CANDIDATE and USING_STATE=@USING_STATE";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            // When usingState is int.MinValue, FromInt makes the parameter null. Under SQL's null
            // comparison, "USING_STATE = NULL" then matches no rows, so the list comes back empty.
            Database.AddInParameter(dc, "USING_STATE", DbType.Int32, SQLValue.FromInt(usingState));
            using (IDataReader reader = Database.ExecuteReader(dc))
            {
                List<string> sids = new List<string>();
                while (reader.Read())
                {
                    sids.Add(Convert.ToString(reader["ASSESSMENT"]));
                }
                return sids;
            }
        }
        /// <summary>
        /// 获取候选人考试方案的考试状态
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">候选人SID</param>
        /// <param name="assessment">考试方案</param>
        /// <returns>考试状态值,若无返回int.MinValue</returns>
        public int LoadCandidateAssessmentUsingState(string testing, string candidate, string assessment)
        {
            string sql = @"select USING_STATE from CBT_TR_CANDIDATE_ASSESSMENTS 
                           where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // ExecuteScalar returns the first column of the first row, or null when nothing
            // matches. GetInt then maps both null and DBNull to int.MinValue. If several rows
            // match, only the first one's state is returned.
            object o = Database.ExecuteScalar(dc);
            return SQLValue.GetInt(o);
        }
        /// <summary>
        /// 获取候选人考试方案的考试异常处理方式
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">候选人SID</param>
        /// <param name="assessment">考试方案</param>
        /// <returns>考试异常处理方式,若无返回int.MinValue</returns>
        public int LoadCandidateAssessmentAbendHandlingMode(string testing, string candidate, string assessment)
        {
            string sql = @"select ABEND_HANDLING_MODE from CBT_TR_CANDIDATE_ASSESSMENTS 
                           where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // Same scalar path as the using-state lookup, so a missing row or a NULL
            // ABEND_HANDLING_MODE both come back as int.MinValue.
            object o = Database.ExecuteScalar(dc);
            return SQLValue.GetInt(o);
        }
        /// <summary>
        /// 获取候选人考试方案的总次数
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">候选人SID</param>
        /// <param name="assessment">考试方案</param>
        /// <returns>总次数</returns>
        public int LoadCandidateAssessmentCount(string testing, string candidate, string assessment)
        {
            string sql = @"select count(*) from CBT_TR_CANDIDATE_ASSESSMENTS 
                           where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            // count(*) always returns one row, so the result is 0 or more and never int.MinValue.
            object o = Database.ExecuteScalar(dc);
            return SQLValue.GetInt(o);
        }
        /// <summary>
        /// 获取应试人员所属的所有考试方案
        /// </summary>
        /// <param name="testing">测试的SID</param>
        /// <param name="candidate">应试人员SID</param>
        /// <returns>考试方案列表</returns>
        public List<CBT_TR_ASSESSMENT> LoadAssessmentsByCandidate(string testing, string candidate)
        {
            // The join matches both ASSESSMENT_SID and TESTING, so an assessment with the same SID
            // in another testing is not picked up. An assessment linked to the candidate twice
            // would appear twice in the result.
            string sql = @"select t_as.* from CBT_TR_ASSESSMENTS t_as,CBT_TR_CANDIDATE_ASSESSMENTS t_c_as 
                           where t_as.ASSESSMENT_SID=t_c_as.ASSESSMENT and t_as.TESTING=t_c_as.TESTING and t_c_as.CANDIDATE=@CANDIDATE and t_c_as.TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "CANDIDATE", DbType.String, candidate);
            Database.AddInParameter(dc, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(dc))
            {
                return CBT_TR_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }
        /// <summary>
        /// 读取特定测试的应试人员与考试方案的关联
        /// </summary>
        /// <param name="trTestingSID">测试的SID</param>
        /// <returns>候选人SID与考试方案SID关联的列表,若无关联返回空集</returns>
        public Dictionary<string, string> LoadCandidateAssessmentRels(string trTestingSID)
        {
            string sql = "select CANDIDATE,ASSESSMENT from CBT_TR_CANDIDATE_ASSESSMENTS where TESTING=@TESTING";
            DbCommand dc = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dc, "TESTING", DbType.String, trTestingSID);
            using (IDataReader reader = Database.ExecuteReader(dc))
            {
                Dictionary<string, string> rels = new Dictionary<string, string>();
                while (reader.Read())
                {
                    // Dictionary.Add throws ArgumentException on a repeated key. So if one
                    // candidate has two assessments in the same testing, the load fails and no
                    // partial dictionary is returned. A testing with no rows returns an empty
                    // dictionary.
                    rels.Add(Convert.ToString(reader["CANDIDATE"]), Convert.ToString(reader["ASSESSMENT"]));
                }
                return rels;
            }
        }
        #endregion
    }
}

/*
 * Reads and writes rows of the SQLite table CBT_TR_CAND_ASSES, where each row links a CANDIDATE to
 * an ASSESSMENT within one TESTING. The two import methods pass a reader, the table name and its
 * column list to base-class import helpers. Every other method builds a SQL string and passes it
 * to a base-class helper (ExecuteReaderBySql, ExecuteNonQueryBySql or ExecuteScalarBySql) together
 * with a delegate that binds its parameters on the DbCommand through Database. Every statement is
 * limited to one TESTING value. Single-row operations match a row on all three keys: TESTING,
 * CANDIDATE and ASSESSMENT. Export methods hand an open reader back to the caller, while load
 * methods turn rows into lists, a dictionary or an int before their reader is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    ///<summary>测试考生测验数据访问接口的SQLite实现</summary>
    public class EntLibSQLiteCBTTRCandidateAssessmentDAO : EntLibSQLiteDAO, ICBTTRCandidateAssessmentDAO, ICBTRecordImport
    {
        /// <summary>
        /// The connection string is only forwarded to the EntLibSQLiteDAO base. This class declares
        /// no fields, so all connection and command handling lives in the base.
        /// </summary>
        public EntLibSQLiteCBTTRCandidateAssessmentDAO(string connectionString)
            : base(connectionString)
        { }

        #region ICBTRecordImport 成员

        ///<summary>导入测评记录</summary>
        public int ImportCandidateAssessmentRecords(IDataReader dataReader)
        {
            // Passes the source reader, the target table name and the column list from
            // TABLE_CBT_TR_CANDIDATE_ASSESSMENTS.GetFields() to ImportRecordsForEach, and returns
            // that helper's int unchanged.
            return ImportRecordsForEach(dataReader, "CBT_TR_CAND_ASSES", TABLE_CBT_TR_CANDIDATE_ASSESSMENTS.GetFields());
        }

        ///<summary>导入测评记录</summary>
        public int ImportCandidateAssessmentRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table name and column list as the method above and differs only in
            // calling ImportRecordsForBatch, so a change to the table or fields must be made in
            // both methods.
            return ImportRecordsForBatch(dataReader, "CBT_TR_CAND_ASSES", TABLE_CBT_TR_CANDIDATE_ASSESSMENTS.GetFields());
        }

        ///<summary>导出测评记录</summary>
        public IDataReader ExportCandidateAssessmentRecordsByTesting(string testing)
        {
            string sql = "select * from CBT_TR_CAND_ASSES where TESTING=@TESTING";

            // The reader is returned without a using block, so the caller owns it and must dispose
            // it after reading.
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        ///<summary>导出指定考生的测评记录</summary>
        public IDataReader ExportCandidateAssessmentRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Candidate values are not bound as parameters. SQLHelper.FormatParamsToString turns
            // the sequence into text that is placed directly inside in(...), and only TESTING is
            // bound below.
            string sql = "select * from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE in("
                + SQLHelper.FormatParamsToString(candidates) + ")";

            // As in the method above, the reader goes back to the caller open and must be disposed
            // there.
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        #endregion

        #region ICBTTRCandidateAssessmentDAO 成员

        ///<summary>删除指定考试的所有考生测验记录</summary>
        public int DeleteCandidateAssessmentRecordsByTesting(string testing)
        {
            // Removes every link row of the testing, whatever its candidate, assessment or state,
            // and returns whatever ExecuteNonQueryBySql returns.
            string sql = "delete from CBT_TR_CAND_ASSES where TESTING=@TESTING";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        ///<summary>新增考生测验记录</summary>
        public int InsertCandidateAssessment(CBT_TR_CANDIDATE_ASSESSMENT entity)
        {
            // CREATE_TIME is filled by SQLite through datetime('now','localtime') as local time
            // text in the form 'YYYY-MM-DD HH:MM:SS', so any CREATE_TIME on the entity is not
            // used. ABEND_HANDLING_MODE is not among the inserted columns.
            string sql = "insert into CBT_TR_CAND_ASSES(CANDIDATE,ASSESSMENT,TESTING,CREATE_TIME,USING_STATE) "
                + "values(@CANDIDATE,@ASSESSMENT,@TESTING,datetime('now', 'localtime'),@USING_STATE)";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "CANDIDATE", DbType.String, entity.CANDIDATE);
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
                Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                // The entity's USING_STATE is bound as it is, without the SQLValue.FromInt step
                // that the update and filter methods apply to their int values.
                Database.AddInParameter(command, "USING_STATE", DbType.Int32, entity.USING_STATE);
            });
        }

        ///<summary>修改考生测验激活状态</summary>
        public int UpdateCandidateAssessmentUsingState(string testing,
            string candidate, string assessment, int usingState)
        {
            // Only USING_STATE changes. The row must match all three keys, so a triple with no
            // stored row updates nothing.
            string sql = "update CBT_TR_CAND_ASSES set USING_STATE=@USING_STATE where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // The int passes through SQLValue.FromInt before binding, as in the abend-mode
                // update and the using-state filter below.
                Database.AddInParameter(command, "USING_STATE", DbType.Int32, SQLValue.FromInt(usingState));
            });
        }

        ///<summary>修改考生测验的中断处理模式</summary>
        public int UpdateCandidateAssessmentAbendHandlingMode(string testing, string candidate, string assessment, int abendHandlingMode)
        {
            // Uses the same three-key match as the using-state update but writes
            // ABEND_HANDLING_MODE instead.
            string sql = "update CBT_TR_CAND_ASSES set ABEND_HANDLING_MODE=@ABEND_HANDLING_MODE where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "ABEND_HANDLING_MODE", DbType.Int32, SQLValue.FromInt(abendHandlingMode));
            });
        }

        ///<summary>删除考生测验记录</summary>
        public int DeleteCandidateAssessment(string testing, string candidate, string assessment)
        {
            // Deletes only rows matching the exact testing, candidate and assessment triple. Other
            // assessments of the same candidate stay in place.
            string sql = "delete from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
            });
        }

        ///<summary>删除指定考生候选范围的测验记录</summary>
        public int DeleteCandidateAssessmentByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Count() enumerates the sequence once. An empty sequence returns 0 before any SQL is
            // built, so the in(...) list below is never empty. For example, candidates = {} gives
            // 0 with no database call.
            if (candidates.Count() == 0) return 0;

            // As in the export by candidates, the candidate values are written into the SQL text
            // by SQLHelper.FormatParamsToString, and only TESTING is bound.
            string sql = "delete from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE in(" +
                SQLHelper.FormatParamsToString(candidates) + ")";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        ///<summary>根据考生查询删除指定考生候选范围的测验记录</summary>
        public int DeleteCandidateAssessmentByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is copied word for word inside in(...), so it must be a SQL fragment
            // that yields CANDIDATE values, such as a one-column select. Because only @TESTING is
            // added below, the fragment cannot rely on parameters of its own.
            string sql = "delete from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE in(" +
                candidateQuery + ")";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        ///<summary>根据考生序号加载测验记录</summary>
        public List<CBT_TR_CANDIDATE_ASSESSMENT> LoadCandidateAssessmentsByCandidate(string testing, string candidate)
        {
            string sql = "select * from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE=@CANDIDATE";

            // The using block disposes the reader once MakeAllFromDataReader returns, and also
            // when it throws.
            using (IDataReader reader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
            }))
            {
                return CBT_TR_CANDIDATE_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }

        ///<summary>根据测验序号加载测验记录</summary>
        public List<CBT_TR_CANDIDATE_ASSESSMENT> LoadCandidateAssessmentsByAssessment(string testing, string assessment)
        {
            string sql = "select * from CBT_TR_CAND_ASSES where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";

            // Same pattern as the load by candidate, but the filter is on ASSESSMENT, so the list
            // holds one entry per candidate row linked to that assessment.
            using (IDataReader reader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
            }))
            {
                return CBT_TR_CANDIDATE_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }


        ///<summary>根据考生序号加载测验序号列表</summary>
        public List<string> LoadAssessmentSIDsByCandidate(string testing, string candidate)
        {
            // Selects only the ASSESSMENT column, so no entity is built and the result is a plain
            // list of assessment keys in reader order.
            string sql = "select ASSESSMENT from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE=@CANDIDATE";

            using (IDataReader reader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
            }))
            {
                List<string> assessmentSIDs = new List<string>();

                // Convert.ToString turns a DBNull ASSESSMENT into an empty string rather than
                // null.
                while (reader.Read())
                    assessmentSIDs.Add(Convert.ToString(reader["ASSESSMENT"]));

                return assessmentSIDs;
            }
        }

        ///<summary>根据考生序号和使用状态加载测验序号列表</summary>
        public List<string> LoadAssessmentSIDsByCandidateAndUsingState(string testing, string candidate, int usingState)
        {
            // Adds a USING_STATE filter to the query above. For example, usingState 1 returns only
            // assessments whose link row stores USING_STATE = 1.
            string sql = "select ASSESSMENT from CBT_TR_CAND_ASSES where TESTING=@TESTING and CANDIDATE=@CANDIDATE and USING_STATE=@USING_STATE";

            using (IDataReader reader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "USING_STATE", DbType.Int32,
                    SQLValue.FromInt(usingState));
            }))
            {
                List<string> assessmentSIDs = new List<string>();

                while (reader.Read())
                    assessmentSIDs.Add(Convert.ToString(reader["ASSESSMENT"]));

                return assessmentSIDs;
            }
        }

        ///<summary>加载考生测验激活状态</summary>
        public int LoadCandidateAssessmentUsingState(string testing, string candidate, string assessment)
        {
            string sql = "select USING_STATE from CBT_TR_CAND_ASSES where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";

            // ExecuteScalarBySql yields only the first column of the first matching row, which
            // SQLValue.GetInt then converts to the returned int.
            object value = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });

            return SQLValue.GetInt(value);
        }

        ///<summary>加载考生测验中断处理模式</summary>
        public int LoadCandidateAssessmentAbendHandlingMode(string testing, string candidate, string assessment)
        {
            string sql = "select ABEND_HANDLING_MODE from CBT_TR_CAND_ASSES where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";

            // Reads ABEND_HANDLING_MODE the same way as the using-state lookup and converts it
            // with SQLValue.GetInt.
            object value = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });

            return SQLValue.GetInt(value);
        }

        ///<summary>加载考生测验记录数</summary>
        public int LoadCandidateAssessmentCount(string testing, string candidate, string assessment)
        {
            // count(*) always yields exactly one row, so the value is the number of matching link
            // rows. For example, it is 0 when the candidate has no row for that assessment in the
            // testing.
            string sql = "select count(*) from CBT_TR_CAND_ASSES where ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE and TESTING=@TESTING";

            object value = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });

            return SQLValue.GetInt(value);
        }

        ///<summary>根据考生序号加载测验列表</summary>
        public List<CBT_TR_ASSESSMENT> LoadAssessmentsByCandidate(string testing, string candidate)
        {
            // Inner join on both ASSESSMENT_SID = ASSESSMENT and matching TESTING, so a link row
            // with no CBT_TR_ASSES row in the same testing drops out. Only the t_as columns are
            // returned, which MakeAllFromDataReader maps to CBT_TR_ASSESSMENT.
            string sql = "select t_as.* from CBT_TR_ASSES t_as,CBT_TR_CAND_ASSES t_c_as where "
                + "t_as.ASSESSMENT_SID=t_c_as.ASSESSMENT and t_as.TESTING=t_c_as.TESTING and "
                + "t_c_as.CANDIDATE=@CANDIDATE and t_c_as.TESTING=@TESTING";

            using (IDataReader reader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                return CBT_TR_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }

        ///<summary>加载考生测验映射关系</summary>
        public Dictionary<string, string> LoadCandidateAssessmentRels(string trTestingSID)
        {
            string sql = "select CANDIDATE,ASSESSMENT from CBT_TR_CAND_ASSES where TESTING=@TESTING";
            using (IDataReader reader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, trTestingSID);
            }))
            {
                // Keys are candidates and values are assessments.
                Dictionary<string, string> assessmentRels = new Dictionary<string, string>();

                // Dictionary.Add throws ArgumentException when a candidate appears in a second
                // row, so the call only succeeds while each candidate has at most one row in the
                // testing. For example, rows (c1,a1) and (c2,a1) give {c1:a1, c2:a1}, but adding
                // (c1,a2) would throw.
                while (reader.Read())
                    assessmentRels.Add(Convert.ToString(reader["CANDIDATE"]),
                        Convert.ToString(reader["ASSESSMENT"]));

                return assessmentRels;
            }
        }

        #endregion
    }
}

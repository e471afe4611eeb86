/*
 * Holds the core data access for CBT_TR_APPLY_ASSESSMENTS: construction from a connection string,
 * record import and export, deletion by testing or by candidate, insertion, state and duration
 * updates, counts and single-value loaders. Export and delete by testing or candidate do not use
 * this table's TESTING column; they select rows whose OWNER is the SID of a CBT_TR_SESSIONS row
 * for that testing. The candidate-list methods share FormatParamNames and AddInParameters, which
 * must name parameters the same way. Queries bind values through Database.AddInParameter.
 * DeleteApplyAssessmentsByCandidateQuery is the exception: it splices a caller-supplied SQL
 * fragment into the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// CBT_TR_APPLY_ASSESSMENTS的EntLibMSSQL数据库访问实现
    /// </summary>
    public partial class EntLibMSSQLCBTTRApplyAssessmentDAO
        : EntLibMSSQLDAO, ICBTTRApplyAssessmentDAO, ICBTRecordImport
    {
        /// <summary>
        /// Hands the connection string to EntLibMSSQLDAO, which supplies the Database used by every
        /// method here.
        /// </summary>
        public EntLibMSSQLCBTTRApplyAssessmentDAO(string connectionString)
            :base(connectionString)
        {
        }        

        /// <summary>
        /// 导入CBT_TR_APPLY_ASSESSMENTS表的数据记录
        /// </summary>
        public int ImportApplyAssessmentRecords(IDataReader dataReader)
        {
            // Delegates to the base per-record importer with the target table name and the field
            // list from TABLE_CBT_TR_APPLY_ASSESSMENTS; the base helper's result is passed
            // through.
            return ImportRecordsForEach(dataReader, "CBT_TR_APPLY_ASSESSMENTS", TABLE_CBT_TR_APPLY_ASSESSMENTS.GetFields());
        }

        /// <summary>
        /// 导入CBT_TR_APPLY_ASSESSMENTS表的数据记录- 批量插入
        /// </summary>
        public int ImportApplyAssessmentRecordsForBatch(IDataReader dataReader)
        {
            // Takes the same table name and field list as ImportApplyAssessmentRecords, but goes
            // through the base batch importer.
            return ImportRecordsForBatch(dataReader, "CBT_TR_APPLY_ASSESSMENTS", TABLE_CBT_TR_APPLY_ASSESSMENTS.GetFields());
        }

        /// <summary>
        /// 导出CBT_TR_APPLY_ASSESSMENTS表的数据记录
        /// </summary>
        public IDataReader ExportApplyAssessmentRecordsByTesting(string testing)
        {
            // Matches rows through their owning session's TESTING, not through this table's own
            // TESTING column.
            string sqlText = "select * from CBT_TR_APPLY_ASSESSMENTS where OWNER in (select SID from CBT_TR_SESSIONS where TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            // The reader is returned still open; the caller owns it and must dispose it.
            return Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// 导出CBT_TR_APPLY_ASSESSMENTS表的数据记录
        /// </summary>
        public IDataReader ExportApplyAssessmentRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // The sequence is materialized once, so the placeholder count and the bound values
            // come from the same snapshot.
            List<string> candidateList = candidates.ToList();
            string sqlText = "select * from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ({0}))";
            // With three candidates the IN list becomes @CANDIDATE0,@CANDIDATE1,@CANDIDATE2. With
            // none it becomes NULL, and the export yields no rows.
            sqlText = string.Format(sqlText, FormatParamNames("CANDIDATE", candidateList.Count));

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            // Binds CANDIDATE0..CANDIDATEn-1 in list order, matching the placeholders inserted
            // just above.
            AddInParameters(cmd, "CANDIDATE", candidateList);

            return Database.ExecuteReader(cmd);
        }

        private static string FormatParamNames(string prefix, int count)
        {
            if (count == 0)
            {
                // "IN (NULL)" is still valid SQL and matches no row, since a comparison with NULL
                // is never true; an empty "IN ()" would be a syntax error.
                return "NULL";
            }
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                // The "@" is added here, while AddInParameters passes names without it. Both count
                // from 0, so the i-th placeholder pairs with values[i].
                names[i] = "@" + prefix + i;
            }
            return string.Join(",", names);
        }

        private void AddInParameters(DbCommand cmd, string prefix, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                Database.AddInParameter(cmd, prefix + i, DbType.String, values[i]);
            }
        }

        /// <summary>
        /// 根据TESTING删除CBT_TR_APPLY_ASSESSMENTS记录
        /// </summary>
        public int DeleteApplyAssessmentRecordsByTesting(string testing)
        {
            // Uses the same session-based filter as ExportApplyAssessmentRecordsByTesting, so it
            // removes exactly the rows that export would return.
            string sqlText = "delete from CBT_TR_APPLY_ASSESSMENTS where OWNER in (select SID from CBT_TR_SESSIONS where TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        ///向表CBT_TR_APPLY_ASSESSMENTS中插入一条数据记录。
        /// </summary>
        public int InsertApplyAssessment(CBT_TR_APPLY_ASSESSMENT entity)
        {
            // CREATE_TIME comes from the server's getdate(), not from the entity.
            // LoadFirstApplyAssessmentSIDByOwnerAndAssessmentOrderByCRTime orders by this value.
            // Columns not listed, such as the progress and position columns, are left to the
            // database on insert.
            string sqlText = "insert into CBT_TR_APPLY_ASSESSMENTS(SID,OWNER,ASSESSMENT,CREATE_TIME,TIMING_MAX_DURATION,USING_STATE,TESTING)"
                + " values(@SID,@OWNER,@ASSESSMENT,getdate(),@TIMING_MAX_DURATION,@USING_STATE,@TESTING)";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd, "OWNER", DbType.String, entity.OWNER);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
            // TIMING_MAX_DURATION passes through SQLValue.FromSingle here, as it does in
            // UpdateApplyAssessmentTimingMaxDuration.
            Database.AddInParameter(cmd, "TIMING_MAX_DURATION", DbType.Single, SQLValue.FromSingle(entity.TIMING_MAX_DURATION));
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, entity.USING_STATE);
            Database.AddInParameter(cmd, "TESTING", DbType.String, entity.TESTING);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 更新CBT_TR_APPLY_ASSESSMENTS的USING_STATE
        /// </summary>
        public int UpdateApplyAssessmentUsingState(string applyAssessmentSID, int usingState)
        {
            string sqlText = "update CBT_TR_APPLY_ASSESSMENTS set USING_STATE=@USING_STATE where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 更新CBT_TR_APPLY_ASSESSMENTS的TIMING_MAX_DURATION
        /// </summary>
        public int UpdateApplyAssessmentTimingMaxDuration(string applyAssessmentSID, float timingMaxDuration)
        {
            string sqlText = "update CBT_TR_APPLY_ASSESSMENTS set TIMING_MAX_DURATION=@TIMING_MAX_DURATION where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);
            Database.AddInParameter(cmd, "TIMING_MAX_DURATION", DbType.Single, SQLValue.FromSingle(timingMaxDuration));

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 根据考试和候选人删除ApplyAssessment
        /// </summary>
        public int DeleteApplyAssessmentsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate set returns 0 without touching the database.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            List<string> candidateList = candidateSIDs.ToList();
            string sqlText = "delete from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ({0}))";
            sqlText = string.Format(sqlText, FormatParamNames("CANDIDATE", candidateList.Count));

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            AddInParameters(cmd, "CANDIDATE", candidateList);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 根据考试和候选人删除ApplyAssessment
        /// </summary>
        public int DeleteApplyAssessmentsByCandidateQuery(string testing, string candidateQuery)
        {
            string sqlText = "delete from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ({0}))";
            // candidateQuery is placed verbatim inside IN (...) as SQL text, for example a
            // subselect returning account values. Only @TESTING is bound, so the fragment can
            // reference no other parameter.
            sqlText = string.Format(sqlText, candidateQuery);

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 根据OWNER和ASSESSMENT统计ApplyAssessment数量
        /// </summary>
        public int LoadApplyAssessmentCountByOwnerAndAssessment(string owner, string assessmentSID)
        {
            string sqlText = "select count(*) from CBT_TR_APPLY_ASSESSMENTS where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "OWNER", DbType.String, owner);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessmentSID);

            // count(*) always yields one row, and Convert.ToInt32 turns the boxed scalar into the
            // result.
            object count = Database.ExecuteScalar(cmd);
            return Convert.ToInt32(count);
        }

        /// <summary>
        /// 根据OWNER、ASSESSMENT和USING_STATE统计ApplyAssessment数量
        /// </summary>
        public int LoadApplyAssessmentCountByOwnerAndAssessmentAndUsingState(string owner, string assessmentSID, int usingState)
        {
            string sqlText = "select count(*) from CBT_TR_APPLY_ASSESSMENTS where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT and USING_STATE=@USING_STATE";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "OWNER", DbType.String, owner);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessmentSID);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);

            object count = Database.ExecuteScalar(cmd);
            return Convert.ToInt32(count);
        }

        /// <summary>
        /// 根据OWNER、ASSESSMENT和PROGRESS_STATE统计ApplyAssessment数量
        /// </summary>
        public int LoadApplyAssessmentCountByOwnerAndAssessmentAndProgressState(string owner, string assessmentSID, int progressState)
        {
            string sqlText = "select count(*) from CBT_TR_APPLY_ASSESSMENTS where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT and PROGRESS_STATE=@PROGRESS_STATE";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "OWNER", DbType.String, owner);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessmentSID);
            Database.AddInParameter(cmd, "PROGRESS_STATE", DbType.Int32, progressState);

            object count = Database.ExecuteScalar(cmd);
            return Convert.ToInt32(count);
        }

        /// <summary>
        /// 按创建时间取得最早的ApplyAssessment的SID
        /// </summary>
        public string LoadFirstApplyAssessmentSIDByOwnerAndAssessmentOrderByCRTime(string owner, string assessmentSID, int usingState)
        {
            // Rows are sorted by the CREATE_TIME that InsertApplyAssessment stamps with getdate(),
            // so the first row read is the oldest matching one.
            string sqlText = "select SID from CBT_TR_APPLY_ASSESSMENTS where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT and USING_STATE=@USING_STATE order by CREATE_TIME asc";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "OWNER", DbType.String, owner);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessmentSID);
            Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                if (reader.Read())
                {
                    return SQLValue.GetString(reader["SID"]);
                }
                // Returns null when no row matches the owner, assessment and using state.
                return null;
            }
        }

        /// <summary>
        /// 根据SID加载ApplyAssessment
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT LoadApplyAssessmentBySID(string applyAssessmentSID)
        {
            string sqlText = "select * from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                // The reader is disposed when the using block exits, so MakeFromDataReader must
                // finish building the entity before returning.
                return CBT_TR_APPLY_ASSESSMENT.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// 根据OWNER加载所有ApplyAssessment
        /// </summary>
        public List<CBT_TR_APPLY_ASSESSMENT> LoadApplyAssessmentsByOwner(string owner)
        {
            string sqlText = "select * from CBT_TR_APPLY_ASSESSMENTS where OWNER=@OWNER";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "OWNER", DbType.String, owner);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return CBT_TR_APPLY_ASSESSMENT.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// 取得TIMING_MAX_DURATION
        /// </summary>
        public float LoadApplyAssessmentTimingMaxDurationBySID(string applyAssessmentSID)
        {
            string sqlText = "select TIMING_MAX_DURATION from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                if (reader.Read())
                {
                    return SQLValue.GetSingle(reader["TIMING_MAX_DURATION"]);
                }
                // Returns NaN when no row has the SID; test it with float.IsNaN.
                return Single.NaN;
            }
        }

        /// <summary>
        /// 根据ApplyAssessment的SID取得ASSESSMENT
        /// </summary>
        public string LoadAssessmentByApplyAssessmentSID(string applyAssessmentSID)
        {
            string sqlText = "select ASSESSMENT from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                if (reader.Read())
                {
                    return SQLValue.GetString(reader["ASSESSMENT"]);
                }
                // Returns null when no row has the SID, which stays distinguishable from whatever
                // SQLValue.GetString returns for a NULL column.
                return null;
            }
        }
    }
}

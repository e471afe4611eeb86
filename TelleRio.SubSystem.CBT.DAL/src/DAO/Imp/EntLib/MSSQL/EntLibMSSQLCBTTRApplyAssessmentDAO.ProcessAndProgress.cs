/*
 * Reads and writes the exam-progress columns of single CBT_TR_APPLY_ASSESSMENTS rows, keyed by
 * SID: the current paper, page and section, the progress state and times, the last submit time and
 * a running timing-duration total. Every method follows one pattern: build a SQL text command,
 * bind named parameters through Database.AddInParameter, then run ExecuteNonQuery, ExecuteScalar
 * or ExecuteReader. The process and progress entities carry the row key in APPLY_ASSESSMENT, which
 * is bound to SID. Readers are opened in using blocks, so each entity factory must finish reading
 * before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        #region 更新及读取ApplyAssessmentProcess

        /// <summary>
        /// Writes the four position columns of the row whose SID equals entity.APPLY_ASSESSMENT.
        /// The result is ExecuteNonQuery's affected-row count, so 0 means no row has that SID. All
        /// four values are bound as strings, CURRENT_PAGE included.
        /// </summary>
        public int UpdateApplyAssessmentProcess(CBT_TR_APPLY_ASSESSMENT_PROCESS entity)
        {
            string sqlText = 
"update CBT_TR_APPLY_ASSESSMENTS set CURRENT_PAPER=@CURRENT_PAPER,CURRENT_PAGE=@CURRENT_PAGE,"
+ "CURRENT_SECTION=@CURRENT_SECTION,CURRENT_APPLY_ASSESSMENT_PAPER=@CURRENT_APPLY_ASSESSMENT_PAPER"
+ " where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.APPLY_ASSESSMENT);
            Database.AddInParameter(cmd, "CURRENT_PAPER", DbType.String, entity.CURRENT_PAPER);
            Database.AddInParameter(cmd, "CURRENT_PAGE", DbType.String, entity.CURRENT_PAGE);
            Database.AddInParameter(cmd, "CURRENT_SECTION", DbType.String, entity.CURRENT_SECTION);
            Database.AddInParameter(cmd, "CURRENT_APPLY_ASSESSMENT_PAPER", DbType.String, entity.CURRENT_APPLY_ASSESSMENT_PAPER);

            return Database.ExecuteNonQuery(cmd);
        }

        public CBT_TR_APPLY_ASSESSMENT_PROCESS LoadApplyAssessmentProcessByApplyAssessmentSID(string applyAssessmentSID)
        {
            // END_TIME is selected here, although UpdateApplyAssessmentProcess never writes it;
            // only UpdateApplyAssessmentProgress sets it.
            string sqlText =
"select SID,CURRENT_PAPER,CURRENT_PAGE,END_TIME,CURRENT_SECTION,CURRENT_APPLY_ASSESSMENT_PAPER from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROCESS.MakeFromDataReader(reader);
            }
        }

        #endregion

        #region 更新及读取ApplyAssessmentProgress

        /// <summary>
        /// Every column in the set list is written from the entity. A caller that changes only one
        /// value must first load the others, for example with LoadApplyAssessmentProgressBySID, or
        /// the old values are overwritten.
        /// </summary>
        public int UpdateApplyAssessmentProgress(CBT_TR_APPLY_ASSESSMENT_PROGRESS entity)
        {
            string sqlText =
"update CBT_TR_APPLY_ASSESSMENTS set PROGRESS_STATE=@PROGRESS_STATE,BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME,LAST_SUBMIT_TIME=@LAST_SUBMIT_TIME"
+ " where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.APPLY_ASSESSMENT);
            Database.AddInParameter(cmd, "PROGRESS_STATE", DbType.Int32, entity.PROGRESS_STATE);
            // Each time goes through SQLValue.FromDateTime before binding, unlike the direct
            // DateTime bound in UpdateApplyAssessmentLastSubmitTimeBySID.
            Database.AddInParameter(cmd, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
            Database.AddInParameter(cmd, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));
            Database.AddInParameter(cmd, "LAST_SUBMIT_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.LAST_SUBMIT_TIME));

            return Database.ExecuteNonQuery(cmd);
        }

        public int UpdateApplyAssessmentProgressState(string applyAssessmentSID, int progressState)
        {
            // Touches only PROGRESS_STATE and leaves BEGIN_TIME, END_TIME and LAST_SUBMIT_TIME as
            // they are.
            string sqlText = "update CBT_TR_APPLY_ASSESSMENTS set PROGRESS_STATE=@PROGRESS_STATE where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);
            Database.AddInParameter(cmd, "PROGRESS_STATE", DbType.Int32, progressState);

            return Database.ExecuteNonQuery(cmd);
        }

        public CBT_TR_APPLY_ASSESSMENT_PROGRESS LoadApplyAssessmentProgressBySID(string applyAssessmentSID)
        {
            string sqlText =
"select SID,PROGRESS_STATE,BEGIN_TIME,END_TIME,LAST_SUBMIT_TIME from CBT_TR_APPLY_ASSESSMENTS"
+ " where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROGRESS.MakeFromDataReader(reader);
            }
        }

        public int LoadApplyAssessmentProgressStateBySID(string applyAssessmentSID)
        {
            string sqlText = "select PROGRESS_STATE from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                // The loop body returns on the first row, so at most one row is read.
                while (reader.Read())
                {
                    return SQLValue.GetInt(reader["PROGRESS_STATE"]);
                }
                // Reached only when no row has the SID; the result is whatever SQLValue.GetInt
                // makes of DBNull.
                return SQLValue.GetInt(DBNull.Value);
            }
        }

        public List<CBT_TR_APPLY_ASSESSMENT_PROGRESS> LoadApplyAssessmentProgressesByOwnerAndAssessment(string owner, string assessmentSID)
        {
            string sqlText =
"select SID,PROGRESS_STATE,BEGIN_TIME,END_TIME,LAST_SUBMIT_TIME from CBT_TR_APPLY_ASSESSMENTS"
+ " where OWNER=@OWNER and ASSESSMENT=@ASSESSMENT";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "OWNER", DbType.String, owner);
            Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessmentSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return CBT_TR_APPLY_ASSESSMENT_PROGRESS.MakeAllFromDataReader(reader);
            }
        }

        #endregion

        #region 提交相关

        /// <summary>
        /// 最后提交时间 操作
        /// </summary>
        public int UpdateApplyAssessmentLastSubmitTimeBySID(string applyAssessmentSID, DateTime lastSubmitTime)
        {
            string sqlText = "update CBT_TR_APPLY_ASSESSMENTS set LAST_SUBMIT_TIME=@LAST_SUBMIT_TIME where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);
            // The DateTime is bound as given, without the SQLValue.FromDateTime step used in
            // UpdateApplyAssessmentProgress.
            Database.AddInParameter(cmd, "LAST_SUBMIT_TIME", DbType.DateTime, lastSubmitTime);

            return Database.ExecuteNonQuery(cmd);
        }

        public DateTime LoadApplyAssessmentLastSubmitTimeBySID(string applyAssessmentSID)
        {
            string sqlText = "select LAST_SUBMIT_TIME from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, applyAssessmentSID);

            // ExecuteScalar returns the first column of the first row, or null when no row
            // matches; SQLValue.GetDateTime turns either case into the result.
            return SQLValue.GetDateTime(Database.ExecuteScalar(cmd));
        }

        #endregion

        #region 累计生成时长 操作

        /// <summary>
        /// 指定【累计生成时长】值
        /// </summary>
        public int UpdateAATimingDurationSumByAA(string aaSID, float timingDurationSumValue)
        {
            // Replaces the stored total outright; IncreaseAATimingDurationSumByAA is the additive
            // variant.
            string sqlText = "update CBT_TR_APPLY_ASSESSMENTS set TIMING_DURATION_SUM=@TIMING_DURATION_SUM "
                + " where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, aaSID);
            Database.AddInParameter(cmd, "TIMING_DURATION_SUM", DbType.Single, timingDurationSumValue);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 对【累计生成时长】进行增量
        /// </summary>
        public int IncreaseAATimingDurationSumByAA(string aaSID, float timingDurationSumValue)
        {
            // The addition happens inside one UPDATE on the server, so two calls each add their
            // share instead of one overwriting the other. For example, a stored 120 plus an
            // argument of 30 leaves 150. By SQL arithmetic, a NULL column stays NULL after the
            // addition.
            string sqlText = "update CBT_TR_APPLY_ASSESSMENTS set TIMING_DURATION_SUM=TIMING_DURATION_SUM+@TIMING_DURATION_SUM "
                + " where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, aaSID);
            Database.AddInParameter(cmd, "TIMING_DURATION_SUM", DbType.Single, timingDurationSumValue);

            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// 取得【累计生成时长】
        /// </summary>
        public float LoadAATimingDurationSumByAA(string aaSID)
        {
            string sqlText = "select TIMING_DURATION_SUM from CBT_TR_APPLY_ASSESSMENTS where SID=@SID";

            DbCommand cmd = GetSqlStringCommand(Database, sqlText);
            Database.AddInParameter(cmd, "SID", DbType.String, aaSID);

            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                if (reader.Read())
                {
                    return SQLValue.GetSingle(reader["TIMING_DURATION_SUM"]);
                }
                // NaN marks "no row with this SID", which is distinct from anything read from the
                // column. Test it with float.IsNaN, because NaN == NaN is false.
                return Single.NaN;
            }
        }

        #endregion
    }
}

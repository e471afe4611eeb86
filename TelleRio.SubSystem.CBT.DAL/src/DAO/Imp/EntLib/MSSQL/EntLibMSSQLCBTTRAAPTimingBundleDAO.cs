/*
 * Reads and writes timing-bundle rows in CBT_TR_AAP_TIMING_BUNDLES on SQL Server through the
 * Database object of the EntLibMSSQLDAO base. Each bundle points to an apply-assessment paper,
 * which points to an apply assessment whose OWNER is a session row carrying TESTING and
 * CREATE_ACCOUNT. Queries by testing or by candidates therefore walk this chain with nested IN
 * subqueries. Candidate queries call FormatCandidateParamList and AddCandidateParams on the same
 * list so that placeholder text and bound values stay in step. Export methods hand back an open
 * IDataReader that the caller must dispose, while load methods close theirs before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Struct.EntLib.MSSQL;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRAAPTimingBundleDAO : EntLibMSSQLDAO, ICBTTRAAPTimingBundleDAO, ICBTRecordImport
    {
        public EntLibMSSQLCBTTRAAPTimingBundleDAO(String connectionString)
            : base(connectionString)
        {

        }

        /// <summary>
        /// Both import methods pass the same table name and field list to the base class and differ
        /// only in whether it imports row by row or in batches.
        /// </summary>
        public Int32 ImportPaperResponseTimingBundleRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(dataReader, TABLE_CBT_TR_AAP_TIMING_BUNDLES.NAME, TABLE_CBT_TR_AAP_TIMING_BUNDLES.GetFields());
        }
        public Int32 ImportPaperResponseTimingBundleRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, TABLE_CBT_TR_AAP_TIMING_BUNDLES.NAME, TABLE_CBT_TR_AAP_TIMING_BUNDLES.GetFields());
        }

        public IDataReader ExportPaperResponseTimingBundleRecordsByTesting(String testing)
        {
            /// 逐步获取所有与试卷相关联的表记录
            /// 链接关系表：答卷数据入口/试卷
            /// 试卷定时限制数据
            String commandText = String.Format(
@"select * from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER in (select {0} from {1} where {2}=@{2})",
TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_SID,
EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS,
TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_TESTING
);

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_TESTING, DbType.String, testing);

            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Chains bundles to papers (APPLY_ASSESSMENT), then apply assessments (OWNER), then
        /// sessions, keeping sessions whose TESTING equals the bound value and whose CREATE_ACCOUNT
        /// is among the candidates. With no candidates the list text is null, so the IN test
        /// matches nothing and the reader is empty. A null candidates argument throws in ToList.
        /// </summary>
        public IDataReader ExportPaperResponseTimingBundleRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            // The list is built once so that the placeholder numbering and the bound values come
            // from one fixed order.
            List<String> candidateList = candidates.ToList();

            String commandText = String.Format(
    @"select * from {3} where {4} in (select [{5}] from {6} where {7} in (select [{8}] from {12} where [{11}] in (select [{13}] from {16} where [{14}]=@{14} and [{15}] in ({17}))))",
    TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_APPLY_ASSESSMENT_PAPER,
    TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_SEQ,
    TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_NAME,
    EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_AAP_TIMING_BUNDLES,
    TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_APPLY_ASSESSMENT_PAPER,
    TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_SID,
    EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS,
    TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_APPLY_ASSESSMENT,
    TABLE_CBT_TR_APPLY_ASSESSMENTS.FIELD_NAME_SID,
    TABLE_CBT_TR_APPLY_ASSESSMENTS.FIELD_NAME_USING_STATE,
    TABLE_CBT_TR_APPLY_ASSESSMENTS.FIELD_NAME_TIMING_MAX_DURATION,
    TABLE_CBT_TR_APPLY_ASSESSMENTS.FIELD_NAME_OWNER,
    EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_APPLY_ASSESSMENTS,
    TABLE_CBT_TR_SESSIONS.FIELD_NAME_SID,
    TABLE_CBT_TR_SESSIONS.FIELD_NAME_TESTING,
    TABLE_CBT_TR_SESSIONS.FIELD_NAME_CREATE_ACCOUNT,
    EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_SESSIONS,
    FormatCandidateParamList(candidateList)
    );

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_SESSIONS.FIELD_NAME_TESTING, DbType.String, testing);
            this.AddCandidateParams(cmd, candidateList);

            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Uses the same subquery as ExportPaperResponseTimingBundleRecordsByTesting, but as a
        /// delete; ExecuteNonQuery returns the number of rows removed.
        /// </summary>
        public Int32 DeletePaperResponseTimingBundleRecordsByTesting(String testing)
        {
            /// 逐步获取所有与试卷相关联的表记录
            /// 链接关系表：答卷数据入口/试卷
            /// 试卷定时限制数据
            String commandText = String.Format(
@"delete from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER in (select {0} from {1} where {2}=@{2})",
TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_SID,
EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS,
TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_TESTING
);

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_TESTING, DbType.String, testing);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Writes the ten definition columns. BEGIN_TIME and END_TIME are not set here;
        /// UpdateTimingBundleProgress writes them later. The @ names in the SQL must match the
        /// field-name constants used for binding.
        /// </summary>
        public Int32 InsertTimingBundle(CBT_TR_AAP_TIMING_BUNDLE entity)
        {
            String commandText =
@"insert into CBT_TR_AAP_TIMING_BUNDLES(SID,APPLY_ASSESSMENT_PAPER,SEQ,NAME,DURATION,MIN_DURATION_LIMIT,MAX_DURATION_LIMIT,REFER_PAGES_CONTENT,ACCUMULATIVE_REFER_CONTENT,DURATION_SUM) values(@SID,@APPLY_ASSESSMENT_PAPER,@SEQ,@NAME,@DURATION,@MIN_DURATION_LIMIT,@MAX_DURATION_LIMIT,@REFER_PAGES_CONTENT,@ACCUMULATIVE_REFER_CONTENT,@DURATION_SUM)";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_SID, DbType.String, entity.SID);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_APPLY_ASSESSMENT_PAPER, DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_SEQ, DbType.Int32, SQLValue.FromInt(entity.SEQ));
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_NAME, DbType.String, entity.NAME);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_DURATION, DbType.Single, SQLValue.FromSingle(entity.DURATION));
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_MIN_DURATION_LIMIT, DbType.Single, SQLValue.FromSingle(entity.MIN_DURATION_LIMIT));
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_MAX_DURATION_LIMIT, DbType.Single, SQLValue.FromSingle(entity.MAX_DURATION_LIMIT));
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_REFER_PAGES_CONTENT, DbType.String, entity.REFER_PAGES_CONTENT);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_ACCUMULATIVE_REFER_CONTENT, DbType.String, entity.ACCUMULATIVE_REFER_CONTENT);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_DURATION_SUM, DbType.Single, SQLValue.FromSingle(entity.DURATION_SUM));

            return this.Database.ExecuteNonQuery(cmd);
        }

        public Int32 DeleteTimingBundlesByCandidates(String testing, IEnumerable<String> candidateSIDs)
        {
            // An empty candidate set returns 0 without touching the database. Count() and ToList()
            // each enumerate candidateSIDs, so a lazily built sequence runs twice.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            List<String> candidateList = candidateSIDs.ToList();

            // Table and column names are written into the text. {3} supplies the sessions TESTING
            // field name as the parameter name, {4} the sessions table and {5} the candidate
            // placeholder list. For candidates ["x","y"] the tail reads [CREATE_ACCOUNT] in
            // (@CANDIDATE_0,@CANDIDATE_1).
            String commandText = String.Format(
@"delete from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from {4} where [TESTING]=@{3} and [CREATE_ACCOUNT] in ({5}))))",
TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_SID,
EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS,
TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_APPLY_ASSESSMENT,
TABLE_CBT_TR_SESSIONS.FIELD_NAME_TESTING,
EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_SESSIONS,
FormatCandidateParamList(candidateList)
 );

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_SESSIONS.FIELD_NAME_TESTING, DbType.String, testing);
            this.AddCandidateParams(cmd, candidateList);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Shared by the placeholder text and the bound parameter names, so both change together.
        /// </summary>
        private const String CANDIDATE_PARAM_PREFIX = "CANDIDATE_";

        private static String FormatCandidateParamList(List<String> candidates)
        {
            if (candidates.Count == 0)
            {
                return "null";
            }

            return String.Join(",", candidates.Select((c, i) => "@" + CANDIDATE_PARAM_PREFIX + i).ToArray());
        }

        /// <summary>
        /// Binds candidates[i] to CANDIDATE_i, the same index Select used for the i-th placeholder,
        /// so the list must not change between the two calls.
        /// </summary>
        private void AddCandidateParams(DbCommand cmd, List<String> candidates)
        {
            for (Int32 i = 0; i < candidates.Count; i++)
            {
                this.Database.AddInParameter(cmd, CANDIDATE_PARAM_PREFIX + i, DbType.String, candidates[i]);
            }
        }

        public Int32 DeleteTimingBundlesByCandidateQuery(String testing, String candidateQuery)
        {
            String commandText = String.Format(
@"delete from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from {4} where [TESTING]=@{3} and [CREATE_ACCOUNT] in ({5}))))",
TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_SID,
EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_APPLY_ASSESSMENT_PAPERS,
TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_APPLY_ASSESSMENT,
TABLE_CBT_TR_SESSIONS.FIELD_NAME_TESTING,
EntLibMSSQLCBTTRDatabase.TABLE_NAME_CBT_TR_SESSIONS,
candidateQuery);

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_SESSIONS.FIELD_NAME_TESTING, DbType.String, testing);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Returns the bundles of one paper in SEQ order; the using block disposes the reader after
        /// MakeAllFromDataReader has built the list.
        /// </summary>
        public List<CBT_TR_AAP_TIMING_BUNDLE> LoadTimingBundlesByApplyAssessmentPaper(String applyAssessmentPaperSID)
        {
            String commandText = "select * from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER order by SEQ";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                return CBT_TR_AAP_TIMING_BUNDLE.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Changes only BEGIN_TIME and END_TIME of the row matched by both paper SID and bundle
        /// SID. The result is the affected-row count, which is 0 when no row matches.
        /// </summary>
        public Int32 UpdateTimingBundleProgress(CBT_TR_AAP_TIMING_BUNDLE_PROGRESS entity)
        {
            String commandText = "update CBT_TR_AAP_TIMING_BUNDLES set BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and SID=@SID";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            this.Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(cmd, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
            this.Database.AddInParameter(cmd, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Reads just the four progress columns for one bundle of one paper, so the progress entity
        /// is built from that narrowed row.
        /// </summary>
        public CBT_TR_AAP_TIMING_BUNDLE_PROGRESS LoadTimingBundleProgressByApplyAssessmentPaperAndTimingBundleSID(String applyAssessmentPaperSID, String timingBundleSID)
        {
            String commandText = "select APPLY_ASSESSMENT_PAPER,SID,BEGIN_TIME,END_TIME from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and SID=@SID";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaperSID);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_SID, DbType.String, timingBundleSID);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                return CBT_TR_AAP_TIMING_BUNDLE_PROGRESS.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Reads the same four columns for every bundle of a paper, but with no order by. Rows
        /// therefore come in whatever order the server returns, unlike the SEQ-ordered definition
        /// load.
        /// </summary>
        public List<CBT_TR_AAP_TIMING_BUNDLE_PROGRESS> LoadTimingBundleProgressByApplyAssessmentPaper(String applyAssessmentPaperSID)
        {
            String commandText = "select APPLY_ASSESSMENT_PAPER,SID,BEGIN_TIME,END_TIME from CBT_TR_AAP_TIMING_BUNDLES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(cmd, TABLE_CBT_TR_AAP_TIMING_BUNDLES.FIELD_NAME_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                return CBT_TR_AAP_TIMING_BUNDLE_PROGRESS.MakeAllFromDataReader(dataReader);
            }
        }
    }
}

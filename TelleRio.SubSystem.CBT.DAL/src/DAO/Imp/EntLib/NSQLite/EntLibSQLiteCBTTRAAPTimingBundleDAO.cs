/*
 * Reads and writes timing-bundle rows in a SQLite store, using helpers inherited from
 * EntLibSQLiteDAO. Each row is tied to an applied assessment paper through APPLY_ASSESSMENT_PAPER.
 * Bulk import copies rows from a data reader using the table's field list. Export and delete pick
 * rows in one of two ways: by testing, through the paper table, or by candidate, through nested
 * selects from paper to applied assessment to session. Per-paper loads return either the bundle
 * definitions ordered by SEQ or only their BEGIN_TIME/END_TIME progress columns, and the progress
 * update writes those two times back for one bundle.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRAAPTimingBundleDAO : Common.EntLib.EntLibSQLiteDAO, Inf.ICBTTRAAPTimingBundleDAO, Common.ICBTRecordImport
    {
        #region constructor

        public EntLibSQLiteCBTTRAAPTimingBundleDAO(string connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region ICBTRecordImport接口的实现

        /// <summary>
        /// Hands the reader, the table name and the column list from
        /// TABLE_CBT_TR_AAP_TIMING_BUNDLES to the inherited ImportRecordsForEach and returns its
        /// result. The batch variant below differs only in the helper it calls.
        /// </summary>
        public int ImportPaperResponseTimingBundleRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME, TABLE_CBT_TR_AAP_TIMING_BUNDLES.GetFields());
        }

        public int ImportPaperResponseTimingBundleRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME, TABLE_CBT_TR_AAP_TIMING_BUNDLES.GetFields());
        }

        #endregion

        #region ICBTDAO

        public IDataReader ExportPaperResponseTimingBundleRecordsByTesting(string testing)
        {
            // A bundle belongs to a testing when its APPLY_ASSESSMENT_PAPER is the SID of a
            // CBT_TR_APPL_ASSE_PAPES row whose TESTING matches.
            // DeletePaperResponseTimingBundleRecordsByTesting uses the same filter, so export and
            // delete cover the same rows.
            string sql = "select * from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME + " where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES" +
                        " where TESTING=@TESTING)";

            // The reader is returned open and the caller must dispose it, as the Load methods
            // below do with using. The lambda binds only @TESTING.
            return ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public IDataReader ExportPaperResponseTimingBundleRecordsByCandidates(String testing, IEnumerable<string> candidates)
        {
            // Walks from bundle to paper (APPLY_ASSESSMENT), to applied assessment (OWNER), to
            // session, keeping sessions of this testing whose CREATE_ACCOUNT is among the
            // candidates. SQLHelper.FormatParamsToString writes the candidate values into the SQL
            // text; only TESTING is a bound parameter.
            string sql = "select * from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME + " where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES" +
                        " where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidates) + "))))";

            return ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeletePaperResponseTimingBundleRecordsByTesting(string testing)
        {
            ///通过考试sid删除 DbCommand
            string deleteSql = "delete from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME + " where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES" +
                               " where TESTING=@TESTING)";

            return ExecuteNonQueryBySql(deleteSql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int InsertTimingBundle(Entity.CBT_TR_AAP_TIMING_BUNDLE entity)
        {
            // Ten columns and ten placeholders must stay in the same order. Numeric columns go
            // through SQLValue.FromInt or FromSingle before binding, while string columns are
            // bound as given. The result is the inserted row count.
            string sql = "insert into " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME + "(SID,APPLY_ASSESSMENT_PAPER,SEQ,NAME,DURATION,MIN_DURATION_LIMIT,MAX_DURATION_LIMIT,REFER_PAGES_CONTENT,ACCUMULATIVE_REFER_CONTENT,DURATION_SUM)" +
                         " values(@SID,@APPLY_ASSESSMENT_PAPER,@SEQ,@NAME,@DURATION,@MIN_DURATION_LIMIT,@MAX_DURATION_LIMIT,@REFER_PAGES_CONTENT,@ACCUMULATIVE_REFER_CONTENT,@DURATION_SUM)";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "SEQ", DbType.Int32, SQLValue.FromInt(entity.SEQ));
                Database.AddInParameter(command, "NAME", DbType.String, entity.NAME);
                Database.AddInParameter(command, "DURATION", DbType.Single, SQLValue.FromSingle(entity.DURATION));
                Database.AddInParameter(command, "MIN_DURATION_LIMIT", DbType.Single, SQLValue.FromSingle(entity.MIN_DURATION_LIMIT));
                Database.AddInParameter(command, "MAX_DURATION_LIMIT", DbType.Single, SQLValue.FromSingle(entity.MAX_DURATION_LIMIT));
                Database.AddInParameter(command, "REFER_PAGES_CONTENT", DbType.String, entity.REFER_PAGES_CONTENT);
                Database.AddInParameter(command, "ACCUMULATIVE_REFER_CONTENT", DbType.String, entity.ACCUMULATIVE_REFER_CONTENT);
                Database.AddInParameter(command, "DURATION_SUM", DbType.Single, SQLValue.FromSingle(entity.DURATION_SUM));
            });
        }

        public int DeleteTimingBundlesByCandidates(String testing, IEnumerable<String> candidateSIDs)
        {
            // An empty candidate list returns 0 without running any statement. Count() walks the
            // whole sequence before it is formatted again below.
            if (candidateSIDs.Count() == 0)
                return 0;


            // Uses the same nested filter as ExportPaperResponseTimingBundleRecordsByCandidates,
            // so for equal arguments an export followed by this delete touches the same rows.
            string sql = "delete from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME + " where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES" +
                        " where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidateSIDs) + "))))";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeleteTimingBundlesByCandidateQuery(String testing, String candidateQuery)
        {
            // candidateQuery is inserted verbatim inside CREATE_ACCOUNT in (...), so it must be
            // SQL text that yields account values, such as a single-column select. Unlike
            // DeleteTimingBundlesByCandidates, there is no empty-input shortcut here.
            string sql = "delete from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME + " where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES" +
                        " where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))))";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public List<Entity.CBT_TR_AAP_TIMING_BUNDLE> LoadTimingBundlesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // order by SEQ returns bundles in their sequence order; without it SQLite returns rows
            // in no guaranteed order.
            string sql = "select * from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME+ " where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER order by SEQ";

            // MakeAllFromDataReader builds the whole list while the reader is open, and the using
            // block then disposes the reader before the list is returned.
            using(IDataReader dataReader=ExecuteReaderBySql(sql,command=>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return Entity.CBT_TR_AAP_TIMING_BUNDLE.MakeAllFromDataReader(dataReader);
            }
        }

        public int UpdateTimingBundleProgress(Entity.CBT_TR_AAP_TIMING_BUNDLE_PROGRESS entity)
        {
            // Only BEGIN_TIME and END_TIME change. The row is matched by both paper and bundle
            // SID, so the same SID under another paper is left alone, and the result is 0 when
            // nothing matches.
            string sql = "update CBT_TR_AAP_TIMI_BUNDS set BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and SID=@SID";

            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, Util.SQLValue.FromDateTime(entity.BEGIN_TIME));
                Database.AddInParameter(command, "END_TIME", DbType.DateTime, Util.SQLValue.FromDateTime(entity.END_TIME));
            });
        }

        public Entity.CBT_TR_AAP_TIMING_BUNDLE_PROGRESS LoadTimingBundleProgressByApplyAssessmentPaperAndTimingBundleSID(string applyAssessmentPaperSID, string timingBundleSID)
        {
            // Selects only the four columns the progress entity carries, matched by paper and
            // bundle SID. MakeFromDataReader turns the result into one entity.
            string sql = "select APPLY_ASSESSMENT_PAPER,SID,BEGIN_TIME,END_TIME" +
                         " from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME +
                         " where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and SID=@SID";

            using (IDataReader dataReader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                Database.AddInParameter(command, "SID", DbType.String, timingBundleSID);
            }))
            {
                return Entity.CBT_TR_AAP_TIMING_BUNDLE_PROGRESS.MakeFromDataReader(dataReader);
            }
        }

        public List<Entity.CBT_TR_AAP_TIMING_BUNDLE_PROGRESS> LoadTimingBundleProgressByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // Reads the same columns as the single-bundle load, but for every bundle of the paper.
            // There is no ORDER BY, so the list comes in whatever order SQLite returns.
            string sql = "select APPLY_ASSESSMENT_PAPER,SID,BEGIN_TIME,END_TIME" +
                         " from " + Entity.CBT_TR_AAP_TIMING_BUNDLE.TABLE_NAME +
                         " where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";

            using (IDataReader dataReader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return Entity.CBT_TR_AAP_TIMING_BUNDLE_PROGRESS.MakeAllFromDataReader(dataReader);
            }
        }

        #endregion
    }
}

/*
 * Reads and writes the CBT_TR_AAP_PAGES table on SQL Server through the Database object inherited
 * from EntLibMSSQLDAO: each method builds SQL text, turns it into a command with
 * GetSqlStringCommand, binds named parameters with AddInParameter and runs ExecuteReader,
 * ExecuteNonQuery or ExecuteScalar. Page rows hang off an apply-assessment paper through
 * APPLY_ASSESSMENT_PAPER; queries by testing go through CBT_TR_APPLY_ASSESSMENT_PAPERS.TESTING,
 * and queries by candidate climb CBT_TR_SESSIONS (TESTING and CREATE_ACCOUNT) to
 * CBT_TR_APPLY_ASSESSMENTS (OWNER) to the papers. Export methods hand back an open reader for the
 * caller to dispose, while the load methods close theirs in using blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.Exception;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Enterprise Library Microsoft SQL Server Database Access Object for CBTTR AAP Page
    /// </summary>
    public class EntLibMSSQLCBTTRAAPPageDAO :
        EntLibMSSQLDAO, ICBTTRAAPPageDAO
    {
        /// <summary>
        /// Hands the connection string to the base class unchanged; this class keeps no state of
        /// its own.
        /// </summary>
        public EntLibMSSQLCBTTRAAPPageDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// import AAPPageRecords for Each
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Count of Imported</returns>
        public int ImportAAPPageRecords(IDataReader dataReader)
        {
            // Delegates to the inherited per-row import with a fixed table name and that table's
            // field list, and returns its result unchanged.
            return ImportRecordsForEach(
                dataReader, "CBT_TR_AAP_PAGES", TABLE_CBT_TR_AAP_PAGES.GetFields());
        }
        /// <summary>
        /// import AAPPageRecords for Batch
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Count of Imported</returns>
        public int ImportAAPPageRecordsForBatch(IDataReader dataReader)
        {
            // Same table and field list as the per-row import, but routed to the inherited batch
            // import.
            return ImportRecordsForBatch(
                dataReader, "CBT_TR_AAP_PAGES", TABLE_CBT_TR_AAP_PAGES.GetFields());
        }

        /// <summary>
        /// export AAP Page records by testing
        /// </summary>
        /// <param name="testing">testing</param>
        /// <returns>data reader</returns>
        public IDataReader ExportAAPPageRecordsByTesting(string testing)
        {
            // Selects pages whose paper row carries the given TESTING, a single subquery level,
            // unlike the candidate export below.
            string sql = "select * from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // The reader is returned open and unread; disposing it is the caller's job.
            return Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// export AAP Page records by candidates
        /// </summary>
        /// <param name="testing">testing</param>
        /// <param name="candidates">candidates</param>
        /// <returns>data reader</returns>
        public IDataReader ExportAAPPageRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Candidate account values are written into the SQL text by
            // SQLHelper.FormatParamsToString rather than bound as parameters. For an empty list
            // the IN clause becomes in (null), which is valid SQL but matches no row because a
            // comparison with NULL is never true, so the caller gets an empty reader instead of a
            // syntax error from in ().
            string sql = "select * from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER in "
                + "(select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in "
                    + "(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in "
                        + "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                           + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") 
                        + "))))";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
        }
        
        /// <summary>
        /// delete AAP Page records by testing
        /// </summary>
        /// <param name="testing">testing</param>
        /// <returns>the count of affected</returns>
        public int DeleteAAPPageRecordsByTesting(string testing)
        {
            // Uses the same testing filter as the export above, so it removes the rows that export
            // would return at that moment.
            string sql = "delete from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// insert AAP page
        /// </summary>
        /// <param name="entity">AAP page entity</param>
        /// <returns>the count of affected</returns>
        public int InsertAAPPage(CBT_TR_AAP_PAGE entity)
        {
            // Writes only these five columns; any other column of the table takes whatever the
            // database supplies.
            string sql = "insert into CBT_TR_AAP_PAGES(APPLY_ASSESSMENT_PAPER,PAGE,SEQ,DURATION_SUM,PAGE_RESPONSE_FINAL) "
                + "values(@APPLY_ASSESSMENT_PAPER,@PAGE,@SEQ,@DURATION_SUM,@PAGE_RESPONSE_FINAL)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            Database.AddInParameter(dbCommand, "PAGE", DbType.String, entity.PAGE);
            // The numeric values go through SQLValue converters before binding, while the string
            // columns are bound as they come from the entity.
            Database.AddInParameter(dbCommand, "SEQ", DbType.Int32, SQLValue.FromInt(entity.SEQ));
            Database.AddInParameter(dbCommand, "DURATION_SUM", DbType.Single, SQLValue.FromSingle(entity.DURATION_SUM));
            Database.AddInParameter(dbCommand, "PAGE_RESPONSE_FINAL", DbType.String, entity.PAGE_RESPONSE_FINAL);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// delete AAP Pages by candidates
        /// </summary>
        /// <param name="testing">testing</param>
        /// <param name="candidateSIDs">candidate SID's</param>
        /// <returns>count of deleted AAP pages</returns>
        public int DeleteAAPPagesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate list returns 0 before any SQL is built, which also avoids an
            // empty in () list; the export method handles the same case with null instead.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }
            // Same four-level path as the candidate export, from sessions of the testing created
            // by the listed accounts down to their page rows.
            string sql = "delete from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                    + SQLHelper.FormatParamsToString(candidateSIDs) + "))))";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// delete AAP Pages by candidate query
        /// </summary>
        /// <param name="testing">testing</param>
        /// <param name="candidateQuery">sql query to get candidate sid's</param>
        /// <returns>count of deleted AAP pages</returns>
        public int DeleteAAPPagesByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is spliced into the innermost IN as raw SQL, so it must be a select
            // yielding one account column; there is no empty check, and a query returning no rows
            // deletes nothing.
            string sql = "delete from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                    + candidateQuery + "))))";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// delete AAP Pages by AAP
        /// </summary>
        /// <param name="aapSID">SID of cbt_tr_apply_assessment_paper</param>
        /// <returns>count of deleted AAP pages</returns>
        public int DeleteAAPPagesByAAP(string aapSID)
        {
            // Removes every page row of one apply-assessment paper and returns how many went.
            string sql = "delete from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, aapSID);
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// increase AAP page duration
        /// </summary>
        /// <param name="applyAssessmentPaper">apply assessment paper</param>
        /// <param name="page">page</param>
        /// <param name="duration">duration</param>
        /// <returns>count of affected</returns>
        public int IncreaseAAPPageDurationSum(string applyAssessmentPaper, string page, float duration)
        {
            // Adds to the stored sum in one statement with no read first: a row at 12.5 with
            // duration 3 ends at 15.5. If no row matches the paper and page nothing is inserted
            // and 0 is returned; a NULL DURATION_SUM stays NULL, since NULL plus a number is NULL
            // in SQL.
            string sql = "update CBT_TR_AAP_PAGES set DURATION_SUM=DURATION_SUM+@DURATION where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaper);
            Database.AddInParameter(dbCommand, "PAGE", DbType.String, page);
            Database.AddInParameter(dbCommand, "DURATION", DbType.Single, SQLValue.FromSingle(duration));
            return Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// load AAP page duration sums by apply assessment paper
        /// </summary>
        /// <param name="applyAssessmentPaper">apply assessment paper</param>
        /// <returns>page duration sums</returns>
        public Dictionary<string, float> LoadAAPPageDurationSumsByApplyAssessmentPaper(string applyAssessmentPaper)
        {
            // Rows come in SEQ order; the dictionary is keyed by page, so two rows with the same
            // page for one paper make Dictionary.Add throw ArgumentException.
            string sql = "select PAGE,DURATION_SUM from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER order by SEQ";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaper);
            // The using block closes the reader even when Add throws partway through.
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                Dictionary<string, float> dic = new Dictionary<string, float>();
                while (reader.Read())
                {
                    dic.Add(SQLValue.GetString(reader["PAGE"]), SQLValue.GetSingle(reader["DURATION_SUM"]));
                }
                return dic;
            }
        }

        /// <summary>
        /// load total duration sum by apply assessment paper
        /// </summary>
        /// <param name="applyAssessmentPaper">apply assessment paper</param>
        /// <returns>total duration sum</returns>
        public float LoadTotalDurationSumByApplyAssessmentPaper(string applyAssessmentPaper)
        {
            // With no matching rows sum() still returns one row holding NULL, and that value is
            // what SQLValue.GetSingle receives.
            string sql = "select sum(DURATION_SUM) from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaper);
            // ExecuteScalar returns the first column of the first row, here the single sum value.
            return SQLValue.GetSingle(Database.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// load pages with AAP order by page's seq
        /// </summary>
        /// <param name="applyAssessmentPaper">apply assessment paper</param>
        /// <returns>list contains page's sid's</returns>
        public List<string> LoadPagesByApplyAssessmentPaper(string applyAssessmentPaper)
        {
            // Same rows and order as the duration-sum load, but into a list, so repeated pages are
            // kept rather than rejected.
            string sql = "select PAGE from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER order by SEQ";
            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaper);
            using (IDataReader reader = Database.ExecuteReader(dbCommand))
            {
                List<string> list = new List<string>();
                while (reader.Read())
                {
                    list.Add(SQLValue.GetString(reader["PAGE"]));
                }
                return list;
            }
        }

        /// <summary>
        /// Overwrites PAGE_RESPONSE_FINAL for one paper and page; it never inserts, so it returns 0
        /// when that page row does not exist yet.
        /// </summary>
        public int UpdateAAPPageResponseFinalByAAPAndPage(string aap, string page, string pageResponseFinal)
        {
            string sql = "update CBT_TR_AAP_PAGES set PAGE_RESPONSE_FINAL=@PAGE_RESPONSE_FINAL " +
                " where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE";

            DbCommand dbCommand = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, aap);
            Database.AddInParameter(dbCommand, "PAGE", DbType.String, page);
            Database.AddInParameter(dbCommand, "PAGE_RESPONSE_FINAL", DbType.String, pageResponseFinal);
            return Database.ExecuteNonQuery(dbCommand);
        }
    }
}

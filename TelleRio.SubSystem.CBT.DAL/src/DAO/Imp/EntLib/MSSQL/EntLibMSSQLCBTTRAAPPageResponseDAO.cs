/*
 * Reads, writes, imports, exports and deletes rows of the CBT_TR_AAP_PAGE_RESPONSES table through
 * the Enterprise Library Database object inherited from EntLibMSSQLDAO. Most public methods build
 * one SQL string, wrap it with GetSqlStringCommand, bind string parameters with AddInParameter and
 * run it once. Methods that take a list of pages or candidates first return early on an empty
 * list. They then call FormatParamNames to put numbered placeholders into an IN clause and
 * AddInParameters to bind the values under the same names, so both calls must get the same prefix
 * and list. Reads pass the reader to CBT_TR_AAP_PAGE_RESPONSE helpers that build entities or SID
 * lists, and the using block disposes the reader when those helpers return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;

using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Implements both the page response DAO interface and ICBTRecordImport, so one instance serves
    /// per-paper queries as well as bulk import, export and delete by testing.
    /// </summary>
    public class EntLibMSSQLCBTTRAAPPageResponseDAO : EntLibMSSQLDAO, ICBTTRAAPPageResponseDAO, ICBTRecordImport
    {
        #region Constructors

        public EntLibMSSQLCBTTRAAPPageResponseDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion

        #region ICBTRecordImport Members

        /// <summary>
        /// Passes the reader, the table name and the field list from
        /// TABLE_CBT_TR_AAP_PAGE_RESPONSES to the inherited ImportRecordsForEach and returns its
        /// count. ImportPageResponseRecordsForBatch passes the same three arguments to
        /// ImportRecordsForBatch, so the two differ only in which base helper runs.
        /// </summary>
        public int ImportPageResponseRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_AAP_PAGE_RESPONSES",
                TABLE_CBT_TR_AAP_PAGE_RESPONSES.GetFields());
        }

        public int ImportPageResponseRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGE_RESPONSES",
                TABLE_CBT_TR_AAP_PAGE_RESPONSES.GetFields());
        }

        /// <summary>
        /// Selects every response whose paper is a CBT_TR_APPLY_ASSESSMENT_PAPERS row with the
        /// given TESTING value. The reader is returned open rather than wrapped in using, so the
        /// caller owns it and must dispose it after reading.
        /// </summary>
        public IDataReader ExportPageResponseRecordsByTesting(string testing)
        {
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER " +
                "in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(dbCommand);
        }

        /// <summary>
        /// Uses the same subquery as ExportPageResponseRecordsByTesting, so an export followed by a
        /// delete with one testing value covers the same rows. Returns the number of deleted rows
        /// as ExecuteNonQuery reports it.
        /// </summary>
        public int DeletePageResponseRecordsByTesting(string testing)
        {
            string sSql = "delete from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER " +
                "in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        #endregion

        #region ICBTTRAAPPageResponseDAO Members

        /// <summary>
        /// All five values are bound as DbType.String, including DURATION and SUBMIT_TIME, so SQL
        /// Server converts them to the column types on insert. The return value is the affected row
        /// count, which is 1 when the row is added.
        /// </summary>
        public int InsertPageResponse(CBT_TR_AAP_PAGE_RESPONSE entity)
        {
            string sSql = @"insert into CBT_TR_AAP_PAGE_RESPONSES(SID,PAGE,DURATION,SUBMIT_TIME,APPLY_ASSESSMENT_PAPER) 
                    values(@SID,@PAGE,@DURATION,@SUBMIT_TIME,@APPLY_ASSESSMENT_PAPER)";

            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            Database.AddInParameter(dbCommand, "PAGE", DbType.String, entity.PAGE);
            Database.AddInParameter(dbCommand, "DURATION", DbType.String, entity.DURATION);
            Database.AddInParameter(dbCommand, "SUBMIT_TIME", DbType.String, entity.SUBMIT_TIME);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);

            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeletePageResponsesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // With no candidates the IN list would be written as "in ()", which SQL Server rejects
            // as a syntax error, so the method returns 0 without touching the database.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            List<string> candidates = candidateSIDs.ToList();
            // For two candidates this yields "@CANDIDATE_0,@CANDIDATE_1", and AddInParameters
            // below binds CANDIDATE_0 and CANDIDATE_1 from the list in the same order.
            string strCandidateSIDs = FormatParamNames("CANDIDATE_", candidates.Count);
            // Walks down four levels: sessions of this testing that were created by a listed
            // account, the apply assessments those sessions own, the papers of those assessments,
            // and then the page responses of those papers. Only the responses are deleted, and the
            // parent rows stay.
            string sSql = "delete from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER in " +
            "(select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in " +
            "(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in " +
            "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + strCandidateSIDs + "))))";

            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            AddInParameters(dbCommand, "CANDIDATE_", candidates);
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeletePageResponsesByCandidateQuery(string testing, string candidateQuery)
        {
            string sSql = "delete from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER in " +
                "(select [SID] from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in " +
                "(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in " +
                "(select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))))";

            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(dbCommand);
        }

        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // Returns every stored submission of every page of the paper, not only the latest or
            // final ones.
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(dataReader);
            }
        }

        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesByApplyAssessmentPaperAndPages(string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            // Same empty-list guard as in the delete by candidates, since "in ()" is not valid
            // SQL. It returns a new empty list instead.
            if (pages.Count() == 0)
            {
                return new List<CBT_TR_AAP_PAGE_RESPONSE>();
            }

            List<string> pageList = pages.ToList();
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and Page in (" + FormatParamNames("PAGE_", pageList.Count) + ")";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            AddInParameters(dbCommand, "PAGE_", pageList);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(dataReader);
            }
        }

        public CBT_TR_AAP_PAGE_RESPONSE LoadPageResponseWithMaxSubmitTimeByApplyAssessmentPaper(
            string applyAssessmentPaperSID, string pageSID)
        {
            // If the page has no responses, MAX gives NULL and "SUBMIT_TIME in (NULL)" matches
            // nothing, so the reader is empty. If several responses share the latest time, all of
            // them come back, and MakeFromDataReader decides which one becomes the result.
            string sSql = @"select * from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE and SUBMIT_TIME in 
                (select MAX(SUBMIT_TIME) from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE)";

            // @APPLY_ASSESSMENT_PAPER and @PAGE each appear twice in the text but are bound once,
            // because both occurrences share one parameter name.
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            Database.AddInParameter(dbCommand, "PAGE", DbType.String, pageSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeFromDataReader(dataReader);
            }
        }

        public CBT_TR_AAP_PAGE_RESPONSE LoadFinalPageResponseByApplyAssessmentPaper(
            string applyAssessmentPaperSID, string pageSID)
        {
            // Follows the response SID stored in PAGE_RESPONSE_FINAL instead of the latest submit
            // time, so the result can differ from the max-submit-time lookup. The subquery is
            // compared with "=", so SQL Server raises an error if more than one CBT_TR_AAP_PAGES
            // row matches the paper and page. No matching row or a NULL PAGE_RESPONSE_FINAL gives
            // an empty reader.
            string sSql = @"select * from CBT_TR_AAP_PAGE_RESPONSES where sid = 
                (select PAGE_RESPONSE_FINAL from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE)";

            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            Database.AddInParameter(dbCommand, "PAGE", DbType.String, pageSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeFromDataReader(dataReader);
            }
        }

        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesWithMaxSubmitTimeByApplyAssessmentPaper(
            string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            // An empty page list returns an empty list. For a non-empty list, the query below
            // covers only the listed pages of the paper.
            if (pages.Count() == 0)
            {
                return new List<CBT_TR_AAP_PAGE_RESPONSE>();
            }

            List<string> pageList = pages.ToList();
            // One row is returned for each listed page of the paper that has responses, namely the row
            // whose SUBMIT_TIME equals that page's latest. If two responses on a page share the
            // latest SUBMIT_TIME, both rows come back.
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES aap_prs," +
                "(select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' from CBT_TR_AAP_PAGE_RESPONSES " +
                "where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE in (" + FormatParamNames("PAGE_", pageList.Count) + ") group by PAGE) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and aap_prs.PAGE=temp.PAGE and aap_prs.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            // The derived table "temp" holds one row per listed page with its latest time, and the
            // outer join with the table brings back the full rows that carry that time.
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            AddInParameters(dbCommand, "PAGE_", pageList);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(dataReader);
            }
        }

        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadFinalPageResponsesByApplyAssessmentPaper(
            string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            if (pages.Count() == 0)
            {
                return new List<CBT_TR_AAP_PAGE_RESPONSE>();
            }

            List<string> pageList = pages.ToList();
            // A page whose CBT_TR_AAP_PAGES row has a NULL PAGE_RESPONSE_FINAL, or that has no
            // such row, drops out of the join, so the result can hold fewer entries than the page
            // list. The PAGE equality also requires the referenced response to belong to that same
            // page.
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES aap_prs," +
                "(select PAGE,PAGE_RESPONSE_FINAL from CBT_TR_AAP_PAGES " +
                "where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE in (" + FormatParamNames("PAGE_", pageList.Count) + ") ) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and aap_prs.PAGE=temp.PAGE and aap_prs.sid=temp.PAGE_RESPONSE_FINAL";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            AddInParameters(dbCommand, "PAGE_", pageList);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(dataReader);
            }
        }

        public List<string> LoadPageResponseSIDsWithMaxSubmitTimeByAAP(string applyAssessmentPaperSID)
        {
            // Uses the same latest-per-page join as the full-row version but selects only SID,
            // which MakeAllSIDsFromDataReader turns into strings. For example, page A with
            // responses submitted at times 3 and 7 and page B with one response at 5 give two
            // SIDs: A's response at 7 and B's response at 5.
            string sSql = @"select SID from CBT_TR_AAP_PAGE_RESPONSES aap_prs,
                (select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' from CBT_TR_AAP_PAGE_RESPONSES 
                where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER group by PAGE) temp 
                where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER 
                and aap_prs.PAGE=temp.PAGE and aap_prs.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(dataReader);
            }
        }

        public List<string> LoadFinalPageResponseSIDsByAAP(string applyAssessmentPaperSID)
        {
            // This is the final-response counterpart. It yields one SID for each page whose
            // PAGE_RESPONSE_FINAL points at an existing response of the same page and paper, and
            // pages without such a pointer give nothing.
            string sSql = @"select SID from CBT_TR_AAP_PAGE_RESPONSES aap_prs,
                (select PAGE,PAGE_RESPONSE_FINAL from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER) temp 
                where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER 
                and aap_prs.PAGE=temp.PAGE and aap_prs.sid=temp.PAGE_RESPONSE_FINAL";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(dataReader);
            }
        }

        public List<string> LoadPageResponseSIDsWithMaxSubmitTimeByAAPAndPS(string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            // Empty page list: returns a new empty list before building SQL, because the IN clause
            // would otherwise be empty.
            if (pages.Count() == 0)
            {
                return new List<string>();
            }

            List<string> pageList = pages.ToList();
            // The verbatim string is split so that the generated placeholder list can be
            // concatenated into the middle of the IN clause.
            string sSql = @"select SID from CBT_TR_AAP_PAGE_RESPONSES aap_prs,
                (select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' from CBT_TR_AAP_PAGE_RESPONSES 
                where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE in (" + FormatParamNames("PAGE_", pageList.Count) + @") 
                group by PAGE) temp 
                where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER 
                and aap_prs.PAGE=temp.PAGE and aap_prs.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            AddInParameters(dbCommand, "PAGE_", pageList);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(dataReader);
            }
        }

        public List<string> LoadFinalPageResponseSIDsByAAPAndPS(string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            // Same empty-list guard, which keeps the query from having an empty IN list.
            if (pages.Count() == 0)
            {
                return new List<string>();
            }

            List<string> pageList = pages.ToList();
            // Unlike the max-submit-time variant, the page filter here is applied to
            // CBT_TR_AAP_PAGES, so only the listed pages' stored final SIDs are joined.
            string sSql = @"select SID from CBT_TR_AAP_PAGE_RESPONSES aap_prs,
                (select PAGE,PAGE_RESPONSE_FINAL from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE in (" + FormatParamNames("PAGE_", pageList.Count) + @")) temp 
                where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER 
                and aap_prs.PAGE=temp.PAGE and aap_prs.sid=temp.PAGE_RESPONSE_FINAL";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            AddInParameters(dbCommand, "PAGE_", pageList);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(dataReader);
            }
        }

        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesWithMaxSubmitTimeByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // Covers every page of the paper with no page filter. When several rows of a page
            // share the latest SUBMIT_TIME, each tied row is returned.
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES aap_prs," +
                "(select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' from CBT_TR_AAP_PAGE_RESPONSES " +
                "where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER group by PAGE) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and aap_prs.PAGE=temp.PAGE and aap_prs.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Returns for each page of the paper the response whose SID CBT_TR_AAP_PAGES stores in
        /// PAGE_RESPONSE_FINAL, as the page-filtered version does.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadFinalPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // Pages without a PAGE_RESPONSE_FINAL value are absent from the result rather than
            // showing up as empty entries.
            string sSql = "select * from CBT_TR_AAP_PAGE_RESPONSES aap_prs," +
                "(select PAGE,PAGE_RESPONSE_FINAL from CBT_TR_AAP_PAGES " +
                "where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and aap_prs.PAGE=temp.PAGE and aap_prs.sid=temp.PAGE_RESPONSE_FINAL";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);

            using (IDataReader dataReader = Database.ExecuteReader(dbCommand))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(dataReader);
            }
        }

        public float LoadTotalDurationByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            // Adds up DURATION over every stored submission of the paper, including earlier
            // submissions of a page, not only the latest or final ones.
            string sSql = "select SUM(DURATION) from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            DbCommand dbCommand = GetSqlStringCommand(Database, sSql);
            Database.AddInParameter(dbCommand, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);

            // When no row matches, SUM yields NULL rather than 0, so o is DBNull.Value, and the
            // float returned is whatever SQLValue.GetSingle produces for it.
            object o = Database.ExecuteScalar(dbCommand);
            return SQLValue.GetSingle(o);
        }

        #endregion

        private static string FormatParamNames(string prefix, int count)
        {
            string[] names = new string[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = "@" + prefix + i;
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Binds values[i] under prefix plus i, matching the i-th placeholder from
        /// FormatParamNames. The names carry no "@" here, the same way the fixed parameters such as
        /// TESTING are bound. The list order only decides which value gets which name, because an
        /// IN clause ignores order.
        /// </summary>
        private void AddInParameters(DbCommand dbCommand, string prefix, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                Database.AddInParameter(dbCommand, prefix + i, DbType.String, values[i]);
            }
        }
    }
}

/*
 * Reads and writes the page-response table, where each row records one submission of a page of an
 * applied assessment paper, with its duration and submit time. Most methods build a SQL statement
 * and pass it, with a parameter-binding callback, to the inherited execute helpers, then map the
 * reader into entities or SID lists through CBT_TR_AAP_PAGE_RESPONSE. Lookups come in two
 * families: "max submit time" picks, for each page, the row with the latest SUBMIT_TIME, while
 * "final" picks the row that PAGE_RESPONSE_FINAL in the pages table names. Deletes and the export
 * reach rows through nested subqueries over papers, assessments and sessions keyed by a testing.
 * Variable-length IN lists come from two private helpers that must agree on prefix and count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Serves both the page-response DAO contract and record import; the connection string and the
    /// Database object used for parameters come from the inherited base.
    /// </summary>
    public class EntLibSQLiteCBTTRAAPPageResponseDAO : EntLibSQLiteDAO,ICBTTRAAPPageResponseDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRAAPPageResponseDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Imports rows from the reader into CBT_TR_AAP_PAGE_RESPS using the table's field list;
        /// the return value is whatever count the inherited import helper reports.
        /// </summary>
        public int ImportPageResponseRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_AAP_PAGE_RESPS", TABLE_CBT_TR_AAP_PAGE_RESPONSES.GetFields());
        }

        /// <summary>
        /// Uses the same table and field list as ImportPageResponseRecords but goes through the
        /// batch import helper, so both paths write the same columns.
        /// </summary>
        public int ImportPageResponseRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGE_RESPS", TABLE_CBT_TR_AAP_PAGE_RESPONSES.GetFields());
        }

        /// <summary>
        /// Selects every page response whose paper belongs to the given testing. The reader is
        /// returned outside any using block, so the caller owns it and must close it.
        /// </summary>
        public IDataReader ExportPageResponseRecordsByTesting(string testing)
        {
            string sql = "select * " +
                "from CBT_TR_AAP_PAGE_RESPS " +
                "where APPLY_ASSESSMENT_PAPER " +
                "in (select SID from CBT_TR_APPL_ASSE_PAPES " +
                "where TESTING=@TESTING)";
            return ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Removes the same set of rows that ExportPageResponseRecordsByTesting selects, matched
        /// through the papers table by TESTING, and returns the helper's affected-row count.
        /// </summary>
        public int DeletePageResponseRecordsByTesting(string testing)
        {
            string sql = "delete from CBT_TR_AAP_PAGE_RESPS " +
                "where APPLY_ASSESSMENT_PAPER " +
                "in (select SID from CBT_TR_APPL_ASSE_PAPES " +
                "where TESTING=@TESTING)";
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Writes one response row. Parameters are bound by name, so adding them in a different
        /// order from the column list is harmless; each placeholder name must match its parameter
        /// name exactly.
        /// </summary>
        public int InsertPageResponse(CBT_TR_AAP_PAGE_RESPONSE entity)
        {
            string sql = "insert into CBT_TR_AAP_PAGE_RESPS(" +
                        "SID," +
                        "APPLY_ASSESSMENT_PAPER," +
                        "PAGE," +
                        "DURATION," +
                        "SUBMIT_TIME" +
                        ") values(" +
                        "@SID," +
                        "@APPLY_ASSESSMENT_PAPER," +
                        "@PAGE," +
                        "@DURATION," +
                        "@SUBMIT_TIME)";
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "PAGE", DbType.String, entity.PAGE);
                // DURATION and SUBMIT_TIME pass through SQLValue converters before binding, while
                // the string columns are bound as they are.
                Database.AddInParameter(command, "DURATION", DbType.Single, SQLValue.FromSingle(entity.DURATION));
                Database.AddInParameter(command, "SUBMIT_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.SUBMIT_TIME));
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            });
        }

        /// <summary>
        /// Deletes the listed candidates' responses within one testing by walking four levels:
        /// responses to papers, papers to assessments, assessments to sessions, and sessions
        /// created by those candidates' accounts.
        /// </summary>
        public int DeletePageResponsesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty list returns 0 without running a query; a null sequence throws from
            // Count().
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }
            // The list is materialized once, so placeholder generation and parameter binding see
            // the same count and order.
            List<string> candidateList = candidateSIDs.ToList();
            // For two candidates the innermost clause becomes "[CREATE_ACCOUNT] in
            // (@CANDIDATE_0,@CANDIDATE_1)", followed by four closing parentheses, one for each IN
            // list that was opened.
            string sql = "delete from CBT_TR_AAP_PAGE_RESPS " +
                "where APPLY_ASSESSMENT_PAPER in (" +
                "select [SID] " +
                "from CBT_TR_APPL_ASSE_PAPES " +
                "where APPLY_ASSESSMENT in (" +
                "select [SID] " +
                "from CBT_TR_APPL_ASSES " +
                "where [OWNER] in (" +
                "select [SID] " +
                "from CBT_TR_SESSS " +
                "where [TESTING]=@TESTING " +
                "and [CREATE_ACCOUNT] in (" + BuildInParameterNames(
                                                     "CANDIDATE_", candidateList.Count
                                                     ) +
                "))))";
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // Binds CANDIDATE_0, CANDIDATE_1 and so on in list order, matching the
                // placeholders generated above.
                AddInListParameters(command, "CANDIDATE_", candidateList);
            });
        }

        /// <summary>
        /// Follows the same four-level walk as DeletePageResponsesByCandidates, but the innermost
        /// IN list is the caller's candidateQuery text inserted as it stands. That text must
        /// therefore be a select that yields account values, and only TESTING is bound.
        /// </summary>
        public int DeletePageResponsesByCandidateQuery(string testing, string candidateQuery)
        {
            // The trailing ")))" plus ")" close the CREATE_ACCOUNT list and the three enclosing IN
            // lists.
            string sql = "delete from CBT_TR_AAP_PAGE_RESPS " +
                       "where APPLY_ASSESSMENT_PAPER in (" +
                       "select [SID] " +
                       "from CBT_TR_APPL_ASSE_PAPES " +
                       "where APPLY_ASSESSMENT in (" +
                       "select [SID] " +
                       "from CBT_TR_APPL_ASSES " +
                       "where [OWNER] in (" +
                       "select [SID] " +
                       "from CBT_TR_SESSS " +
                       "where [TESTING]=@TESTING " +
                       "and [CREATE_ACCOUNT] in (" + candidateQuery +
                       ")))" + ")";
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Returns every submission for one paper across all pages, superseded ones included; the
        /// using block disposes the reader after mapping.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            string sql = "select * " +
                "from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Limits the paper's responses to the given pages, and an empty page list returns an empty
        /// list without a query. The SQL's "Page" matches the PAGE column because SQLite column
        /// names are case-insensitive.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesByApplyAssessmentPaperAndPages(string applyAssessmentPaperSID,IEnumerable<string> pages)
        {
            if (pages.Count() == 0)
            {
                return new List<CBT_TR_AAP_PAGE_RESPONSE>();
            }
            List<string> pageList = pages.ToList();
            string sql = "select * from CBT_TR_AAP_PAGE_RESPS " +
              "where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER" +" and Page in ( "+BuildInParameterNames("PAGE_", pageList.Count)+" )";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                AddInListParameters(command, "PAGE_", pageList);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Picks the latest submission of one page of one paper. The subquery finds
        /// MAX(SUBMIT_TIME), and the outer select keeps the rows with that time. If two submissions
        /// share the maximum time, both match, and MakeFromDataReader decides which one is
        /// returned.
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE LoadPageResponseWithMaxSubmitTimeByApplyAssessmentPaper(string applyAssessmentPaperSID,string pageSID)
        {
            string sql = "select * from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE and SUBMIT_TIME in (select MAX(SUBMIT_TIME) from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE)";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                Database.AddInParameter(command, "PAGE", DbType.String, pageSID);

            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Returns the response that CBT_TR_AAP_PAGES marks as final for the page. When no page row
        /// matches or PAGE_RESPONSE_FINAL is null, the scalar subquery is NULL and no response row
        /// compares equal to it.
        /// </summary>
        public CBT_TR_AAP_PAGE_RESPONSE LoadFinalPageResponseByApplyAssessmentPaper(string applyAssessmentPaperSID, string pageSID)
        {
            string sql = "select * from CBT_TR_AAP_PAGE_RESPS where sid = (select PAGE_RESPONSE_FINAL from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE)";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                Database.AddInParameter(command, "PAGE", DbType.String, pageSID);

            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Batch form of the latest-submission lookup. Example: page A has submissions at 10:00 and
        /// 10:05 and page B has one at 09:30; the grouped subquery yields (A,10:05) and (B,09:30),
        /// and the join keeps just those two rows. Because of select *, each row also carries the
        /// derived table's PAGE and LAST_SUBMIT_TIME columns.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesWithMaxSubmitTimeByApplyAssessmentPaper(string applyAssessmentPaperSID,IEnumerable<string> pages)
        {
            if (pages.Count() == 0)
            {
                return new List<CBT_TR_AAP_PAGE_RESPONSE>();
            }
            List<string> pageList = pages.ToList();
            string sql = "select * from CBT_TR_AAP_PAGE_RESPS,(select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' " +
                "from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and PAGE in (" + BuildInParameterNames("PAGE_", pageList.Count) + ") group by PAGE) temp " +
                "where CBT_TR_AAP_PAGE_RESPS.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and CBT_TR_AAP_PAGE_RESPS.PAGE=temp.PAGE " +
                "and CBT_TR_AAP_PAGE_RESPS.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                AddInListParameters(command, "PAGE_", pageList);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Batch form of the final-response lookup. The derived table lists each requested page's
        /// PAGE_RESPONSE_FINAL, and the join keeps the response whose sid equals it, so pages with
        /// no final response contribute no rows.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadFinalPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            if (pages.Count() == 0)
            {
                return new List<CBT_TR_AAP_PAGE_RESPONSE>();
            }
            List<string> pageList = pages.ToList();
            string sql = "select * from CBT_TR_AAP_PAGE_RESPS,(select PAGE,PAGE_RESPONSE_FINAL " +
                "from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and PAGE in (" + BuildInParameterNames("PAGE_", pageList.Count) + ") ) temp " +
                "where CBT_TR_AAP_PAGE_RESPS.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and CBT_TR_AAP_PAGE_RESPS.PAGE=temp.PAGE " +
                "and CBT_TR_AAP_PAGE_RESPS.sid=temp.PAGE_RESPONSE_FINAL";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                AddInListParameters(command, "PAGE_", pageList);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Returns only the SIDs of the latest submission of each page for the whole paper, with no
        /// page filter. The unqualified SID is unambiguous because the derived table exposes only
        /// PAGE and LAST_SUBMIT_TIME.
        /// </summary>
        public List<string> LoadPageResponseSIDsWithMaxSubmitTimeByAAP(string applyAssessmentPaperSID)
        {
            string sql = "select SID " +
                "from CBT_TR_AAP_PAGE_RESPS aap_prs," +
                "(select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' " +
                "from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER group by PAGE) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and aap_prs.PAGE=temp.PAGE " +
                "and aap_prs.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(reader);
            }
        }

        /// <summary>
        /// SID-only counterpart of LoadFinalPageResponsesByApplyAssessmentPaper, covering all pages
        /// of the paper.
        /// </summary>
        public List<string> LoadFinalPageResponseSIDsByAAP(string applyAssessmentPaperSID)
        {
            string sql = "select SID " +
                "from CBT_TR_AAP_PAGE_RESPS aap_prs," +
                "(select PAGE,PAGE_RESPONSE_FINAL " +
                "from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and aap_prs.PAGE=temp.PAGE and aap_prs.sid=temp.PAGE_RESPONSE_FINAL";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(reader);
            }
        }

        /// <summary>
        /// SID-only, page-filtered latest-submission lookup; an empty page list returns an empty
        /// list before any query runs.
        /// </summary>
        public List<string> LoadPageResponseSIDsWithMaxSubmitTimeByAAPAndPS(string applyAssessmentPaperSID,IEnumerable<string> pages)
        {
            if (pages.Count() == 0)
            {
                return new List<string>();
            }
            List<string> pageList = pages.ToList();
            string sql = "select SID " +
                "from CBT_TR_AAP_PAGE_RESPS aap_prs," +
                "(select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' " +
                "from CBT_TR_AAP_PAGE_RESPS " +
                "where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and PAGE in (" + BuildInParameterNames("PAGE_", pageList.Count) + ") " +
                "group by PAGE) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and aap_prs.PAGE=temp.PAGE " +
                "and aap_prs.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                AddInListParameters(command, "PAGE_", pageList);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(reader);
            }
        }

        /// <summary>
        /// SID-only, page-filtered final-response lookup; it has the same join as the
        /// entity-returning overload with pages but maps only the SID column.
        /// </summary>
        public List<string> LoadFinalPageResponseSIDsByAAPAndPS(string applyAssessmentPaperSID, IEnumerable<string> pages)
        {
            if (pages.Count() == 0)
            {
                return new List<string>();
            }
            List<string> pageList = pages.ToList();
            string sql = "select SID " +
                "from CBT_TR_AAP_PAGE_RESPS aap_prs," +
                "(select PAGE,PAGE_RESPONSE_FINAL " +
                "from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER " +
                "and PAGE in (" + BuildInParameterNames("PAGE_", pageList.Count) + ")) temp " +
                " where aap_prs.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and aap_prs.PAGE=temp.PAGE " +
                "and aap_prs.sid=temp.PAGE_RESPONSE_FINAL";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
                AddInListParameters(command, "PAGE_", pageList);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllSIDsFromDataReader(reader);
            }
        }

        /// <summary>
        /// Returns the latest submission of each page across every page of the paper, using the
        /// same join shape as the page-filtered overload without the IN clause.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesWithMaxSubmitTimeByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            string sql = "select * " +
                "from CBT_TR_AAP_PAGE_RESPS,(select PAGE,MAX(SUBMIT_TIME) as 'LAST_SUBMIT_TIME' " +
                "from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER group by PAGE) temp " +
                "where CBT_TR_AAP_PAGE_RESPS.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and CBT_TR_AAP_PAGE_RESPS.PAGE=temp.PAGE " +
                "and CBT_TR_AAP_PAGE_RESPS.SUBMIT_TIME=temp.LAST_SUBMIT_TIME";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Returns the final response of each page across every page of the paper, as recorded in
        /// CBT_TR_AAP_PAGES.
        /// </summary>
        public List<CBT_TR_AAP_PAGE_RESPONSE> LoadFinalPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            string sql = "select * from CBT_TR_AAP_PAGE_RESPS,(select PAGE,PAGE_RESPONSE_FINAL " +
                "from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER) temp " +
                "where CBT_TR_AAP_PAGE_RESPS.APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and CBT_TR_AAP_PAGE_RESPS.PAGE=temp.PAGE " +
                "and CBT_TR_AAP_PAGE_RESPS.sid=temp.PAGE_RESPONSE_FINAL";
            using (IDataReader reader = ExecuteReaderBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_AAP_PAGE_RESPONSE.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Adds up DURATION across every submission of the paper, superseded ones included, so
        /// repeated submissions of a page all count toward the total. SUM yields NULL when no rows
        /// match, and SQLValue.GetSingle converts the scalar.
        /// </summary>
        public float LoadTotalDurationByApplyAssessmentPaper(string applyAssessmentPaperSID)
        {
            string sql = "select SUM(DURATION) from CBT_TR_AAP_PAGE_RESPS where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";
            object obj=ExecuteScalarBySql(sql, command =>
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT_PAPER", DbType.String, applyAssessmentPaperSID);
            });
            return SQLValue.GetSingle(obj);
        }

        private static string BuildInParameterNames(string prefix, int count)
        {
            return string.Join(",", Enumerable.Range(0, count).Select(i => "@" + prefix + i).ToArray());
        }

        /// <summary>
        /// Binds one string parameter per value, named prefix plus index without "@" as elsewhere
        /// in this class. It must be called with the same prefix and list that were given to
        /// BuildInParameterNames.
        /// </summary>
        private void AddInListParameters(DbCommand command, string prefix, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                Database.AddInParameter(command, prefix + i, DbType.String, values[i]);
            }
        }


    }
}

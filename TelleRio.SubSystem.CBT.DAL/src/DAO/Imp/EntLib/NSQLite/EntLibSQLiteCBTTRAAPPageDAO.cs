/*
 * Reads and writes CBT_TR_AAP_PAGES rows in an SQLite database through the inherited
 * EntLibSQLiteDAO helpers. Each row is one page of an APPLY_ASSESSMENT_PAPER, holding its SEQ, an
 * accumulated DURATION_SUM and a PAGE_RESPONSE_FINAL. Each method builds an SQL string and passes
 * it, with a delegate that binds the named parameters to the command, to ExecuteReaderBySql,
 * ExecuteNonQueryBySql or ExecuteScalarBySql. Bulk methods reach pages by testing through
 * CBT_TR_APPL_ASSE_PAPES, or by candidates through the longer chain of CBT_TR_APPL_ASSES and
 * CBT_TR_SESSS. Readers from the Export methods stay open for the caller to dispose, while the
 * Load methods read and dispose their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.Common;

using TelleRio.Infrastructure.DataType;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.Exception;
using TelleRio.Support.Functions;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    #region EntLibSQLiteCBTTRAAPPageDAO

    public class EntLibSQLiteCBTTRAAPPageDAO : EntLibSQLiteDAO, ICBTTRAAPPageDAO
    {
        public EntLibSQLiteCBTTRAAPPageDAO(string connectionString)
            : base(connectionString)
        {

        }

        #region ICBTTRAAPPageDAO 成员

        /// <summary>
        /// Copies reader rows into CBT_TR_AAP_PAGES using the column list from
        /// TABLE_CBT_TR_AAP_PAGES.GetFields(); this method and the batch variant below differ only
        /// in which base import helper they call.
        /// </summary>
        public int ImportAAPPageRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_AAP_PAGES", TABLE_CBT_TR_AAP_PAGES.GetFields());
        }

        public int ImportAAPPageRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_AAP_PAGES", TABLE_CBT_TR_AAP_PAGES.GetFields());
        }

        public IDataReader ExportAAPPageRecordsByTesting(string testing)
        {
            // Pages belong to a testing only through their paper, so the subquery collects the
            // SIDs of CBT_TR_APPL_ASSE_PAPES rows whose TESTING matches.
            string sql = "select * from CBT_TR_AAP_PAGES" +
                " where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING)";

            // The reader is returned unread and undisposed, so the caller owns it and must close
            // it.
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                // The parameter name must match the @TESTING placeholder in the statement.
                Database.AddInParameter(command, TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_TESTING, DbType.String, testing);
            });
        }

        public IDataReader ExportAAPPageRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Walks from sessions down to pages: CBT_TR_SESSS rows of the testing whose
            // CREATE_ACCOUNT is among the candidates supply OWNER values in CBT_TR_APPL_ASSES.
            // Those SIDs match APPLY_ASSESSMENT in CBT_TR_APPL_ASSE_PAPES, whose SIDs then select
            // the pages. Candidates are written into the SQL text by
            // SQLHelper.FormatParamsToString, and only TESTING is bound.
            string sql = "select * from CBT_TR_AAP_PAGES" +
                 " where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES" +
                     " where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidates) + "))))";

            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeleteAAPPageRecordsByTesting(string testing)
        {
            // Uses the same testing-to-paper subquery as ExportAAPPageRecordsByTesting, so a
            // delete removes exactly the rows that export would return.
            string sql = "delete from CBT_TR_AAP_PAGES" +
                " where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING)";

            int affectRow = ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.FIELD_NAME_TESTING, DbType.String, testing);
            });

            // Number of page rows deleted; 0 when the testing has no pages.
            return affectRow;
        }

        public int InsertAAPPage(CBT_TR_AAP_PAGE entity)
        {
            string sql = "insert into CBT_TR_AAP_PAGES(APPLY_ASSESSMENT_PAPER,PAGE,SEQ,DURATION_SUM,PAGE_RESPONSE_FINAL)"
                + " values(@APPLY_ASSESSMENT_PAPER,@PAGE,@SEQ,@DURATION_SUM,@PAGE_RESPONSE_FINAL)";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_PAGE, DbType.String, entity.PAGE);
                // SEQ and DURATION_SUM pass through SQLValue conversions before binding, while the
                // string fields are bound as they are.
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_SEQ, DbType.Int32, SQLValue.FromInt(entity.SEQ));
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_DURATION_SUM, DbType.Single, SQLValue.FromSingle(entity.DURATION_SUM));
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_PAGE_RESPONSE_FINAL, DbType.String, entity.PAGE_RESPONSE_FINAL);
            });
        }

        public int DeleteAAPPagesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate list returns 0 before any SQL is built or run; Count() enumerates
            // the sequence to decide this.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            string sql = "delete from CBT_TR_AAP_PAGES" +
                " where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES" +
                     " where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + SQLHelper.FormatParamsToString(candidateSIDs) + "))))";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeleteAAPPagesByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is placed as is inside IN (...). It must therefore be SQL text that
            // yields CREATE_ACCOUNT values, such as a one-column select.
            string sql = "delete from CBT_TR_AAP_PAGES" +
                " where APPLY_ASSESSMENT_PAPER in (select [SID] from CBT_TR_APPL_ASSE_PAPES" +
                     " where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))))";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeleteAAPPagesByAAP(string aapSID)
        {
            // Removes every page of one paper, whatever its SEQ.
            string sql = "delete from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, aapSID);
            });
        }

        public int IncreaseAAPPageDurationSum(string applyAssessmentPaper, string page, float duration)
        {
            // The addition happens inside the UPDATE, so the database computes the new total from
            // the stored value; for example, a stored 12.5 plus a duration of 3 becomes 15.5. If
            // no row matches the paper and page, nothing is inserted and 0 is returned.
            string sql = "update CBT_TR_AAP_PAGES set DURATION_SUM=DURATION_SUM+@DURATION" +
                " where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaper);
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_PAGE, DbType.String, page);
                Database.AddInParameter(command, "DURATION", DbType.Single, SQLValue.FromSingle(duration));
            });
        }

        public Dictionary<string, float> LoadAAPPageDurationSumsByApplyAssessmentPaper(string applyAssessmentPaper)
        {
            // Rows arrive in SEQ order. Dictionary.Add throws ArgumentException if two rows of the
            // paper share a PAGE value, so PAGE must be unique within a paper.
            string sql = "select PAGE,DURATION_SUM from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER order by SEQ";

            using (IDataReader drAAPPages = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaper);
            }))
            {
                Dictionary<string, float> aapPageDurationSums = new Dictionary<string, float>();
                while (drAAPPages.Read())
                {
                    aapPageDurationSums.Add(SQLValue.GetString(drAAPPages[CBT_TR_AAP_PAGE.FIELD_PAGE])
                        , SQLValue.GetSingle(drAAPPages[CBT_TR_AAP_PAGE.FIELD_DURATION_SUM]));
                }

                return aapPageDurationSums;
            }
        }

        public float LoadTotalDurationSumByApplyAssessmentPaper(string applyAssessmentPaper)
        {
            // In SQLite, sum over no matching rows gives NULL, and that NULL is what
            // SQLValue.GetSingle receives; otherwise pages of 10 and 5.5 give 15.5.
            string sql = "select sum(DURATION_SUM) from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER";

            Object totalDurationSumObj = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaper);
            });

            return SQLValue.GetSingle(totalDurationSumObj);
        }

        public List<string> LoadPagesByApplyAssessmentPaper(string applyAssessmentPaper)
        {
            // Pages come back in SEQ order; the list is empty when the paper has none.
            string sql = "select PAGE from CBT_TR_AAP_PAGES where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER order by SEQ";

            using (IDataReader drAAPPages = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, applyAssessmentPaper);
            }))
            {
                List<string> aapPages = new List<string>();
                while (drAAPPages.Read())
                {
                    aapPages.Add(SQLValue.GetString(drAAPPages[CBT_TR_AAP_PAGE.FIELD_PAGE]));
                }

                return aapPages;
            }
        }

        public int UpdateAAPPageResponseFinalByAAPAndPage(string aap, string page, string pageResponseFinal)
        {
            // Overwrites PAGE_RESPONSE_FINAL on rows that match both paper and page, and returns
            // how many were changed, 0 if none.
            string sql = "update CBT_TR_AAP_PAGES"
                + " set PAGE_RESPONSE_FINAL=@PAGE_RESPONSE_FINAL " +
                " where APPLY_ASSESSMENT_PAPER=@APPLY_ASSESSMENT_PAPER and PAGE=@PAGE";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_APPLY_ASSESSMENT_PAPER, DbType.String, aap);
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_PAGE, DbType.String, page);
                Database.AddInParameter(command, CBT_TR_AAP_PAGE.FIELD_PAGE_RESPONSE_FINAL, DbType.String, pageResponseFinal);
            });
        }
        #endregion
    }

    #endregion
}

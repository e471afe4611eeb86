/*
 * Reads, writes and deletes answer-entry rows of
 * WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES through Enterprise Library's Database object.
 * Almost every query reaches its rows by walking up two parent tables: an entry's
 * CANDIDATE_UNIT_RESULT is matched to a unit result SID, whose CANDIDATE_PAPER_RESULT is matched
 * to a paper result SID, and the filter (testing, assessment, province, candidate) is applied to
 * that paper result. Bulk imports and list inserts go to base-class helpers, with the table name
 * and the field list from TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields().
 * Single-row SQL is built here, bound with named parameters and run on the Database inherited from
 * EntLibMSSQLDAO. Lookups read VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES and wrap
 * the resulting reader in EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader.
 */
using System;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// SQL Server implementation of INCRECBMMKCandidateUnitResultEntryDAO; it keeps no state of its
    /// own beyond what the base class sets up from the connection string.
    /// </summary>
    public class EntLibMSSQLNCRECBMMKCandidateUnitResultEntryDAO :
        EntLibMSSQLDAO, INCRECBMMKCandidateUnitResultEntryDAO
    {
        #region Consts

        /// <summary>
        /// Column list and value list share the same order, and each placeholder must be bound by
        /// name in InsertMarkingCandidateUnitResultEntry; adding a column means changing both lists
        /// and adding a matching AddInParameter call.
        /// </summary>
        private const string COMMAND_TEXT_INSERT =
            "insert into WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES(SID,CANDIDATE_UNIT_RESULT,PAGE_RESPONSE,ITEM,SUBITEM,INTERACTION,ANSWER_CONTENT,ANSWER_DISPLAY,ANSWER_PARAMETERS) " +
            "values(@SID,@CANDIDATE_UNIT_RESULT,@PAGE_RESPONSE,@ITEM,@SUBITEM,@INTERACTION,@ANSWER_CONTENT,@ANSWER_DISPLAY,@ANSWER_PARAMETERS)";

        #endregion

        #region INCRECBMMKCandidateUnitResultEntryDAO 成员

        /// <summary>
        /// The connection string is handed unchanged to EntLibMSSQLDAO, which supplies the Database
        /// used by every method below.
        /// </summary>
        public EntLibMSSQLNCRECBMMKCandidateUnitResultEntryDAO(string connectionString)
            : base(connectionString)
        {
        }

       

        public int ImportMarkingCandidateUnitResultEntrys(IDataReader dataReader)
        {
            // Streams the reader's rows into the entries table by way of the base
            // ImportRecordsForEach, giving it the target table name and the GetFields() column
            // set; the returned int is whatever that helper reports.
            return ImportRecordsForEach(dataReader,
                "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES",
                TALVEVEX.WELSAVIO.CBM.DAL.Struct.TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }

        public int ImportMarkingCandidateUnitResultEntrysForBatch(IDataReader dataReader)
        {
            // Same inputs as ImportMarkingCandidateUnitResultEntrys but sent to
            // ImportRecordsForBatch, so the two import paths differ only in which base helper does
            // the writing.
            return ImportRecordsForBatch(dataReader,
                "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES",
                TALVEVEX.WELSAVIO.CBM.DAL.Struct.TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }

       


        //根据考试导出MarkingCandidateUnitResultEntry
        public IDataReader ExportMarkingCandidateUnitResultEntrysByTesting(string testing)
        {
            // Entries are selected in two steps: paper results for the testing give their SIDs,
            // unit results under those SIDs give theirs, and entries pointing at those unit
            // results are returned.
            string cmdText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                             " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                             " where CANDIDATE_PAPER_RESULT in" +
                             " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING))";

            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            // The caller owns the returned reader and should close or dispose it once the rows are
            // read.
            return Database.ExecuteReader(dbCommand);
        }

        //根据考试,根据考生导出MarkingCandidateUnitResultEntry
        public IDataReader ExportMarkingCandidateUnitResultEntrysByCandidates(string testing,
           IEnumerable<string> candidates)
        {
            // The candidate list is written into the SQL text rather than bound as a parameter;
            // when the sequence is empty the list becomes "in (null)", which no row satisfies
            // because comparisons with NULL are never true, so for example testing "T1" with no
            // candidates returns an empty result instead of malformed SQL.
            string cmdText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                          " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                          " where CANDIDATE_PAPER_RESULT in" +
                          " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE in (" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + ") and TESTING=@TESTING))";

            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            // Only TESTING is a bound parameter here; the candidate values are already part of
            // cmdText.
            return Database.ExecuteReader(dbCommand);
        }

        public int InsertMarkingCandidateUnitResultEntry(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity)
        {
            string cmdText = COMMAND_TEXT_INSERT;
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);

            // Every column, SID included, is bound as DbType.String, so the entity must already
            // carry its own SID before this call.
            Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            Database.AddInParameter(dbCommand, "CANDIDATE_UNIT_RESULT", DbType.String, entity.CANDIDATE_UNIT_RESULT);
            Database.AddInParameter(dbCommand, "PAGE_RESPONSE", DbType.String, entity.PAGE_RESPONSE);
            Database.AddInParameter(dbCommand, "ITEM", DbType.String, entity.ITEM);
            Database.AddInParameter(dbCommand, "SUBITEM", DbType.String, entity.SUBITEM);
            Database.AddInParameter(dbCommand, "INTERACTION", DbType.String, entity.INTERACTION);
            Database.AddInParameter(dbCommand, "ANSWER_CONTENT", DbType.String, entity.ANSWER_CONTENT);
            Database.AddInParameter(dbCommand, "ANSWER_DISPLAY", DbType.String, entity.ANSWER_DISPLAY);
            Database.AddInParameter(dbCommand, "ANSWER_PARAMETERS", DbType.String, entity.ANSWER_PARAMETERS);

            // ExecuteNonQuery returns the number of rows affected, so a successful single insert
            // gives 1.
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int InsertMarkingCandidateUnitResultEntry(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entityList)
        {
            // A list insert reuses the same table name and field set as the reader imports, with
            // the entity list passed to the base ImportRecordsForBatch overload.
            return ImportRecordsForBatch(entityList,
                 "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES",
                 TALVEVEX.WELSAVIO.CBM.DAL.Struct.TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }

        public int InsertMarkingCandidateUnitResultEntriesWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entityList)
        {
            // Same arguments as the list insert above but routed to
            // ImportRecordsForBatchWithoutTrans, so whether the rows are written inside a
            // transaction is left to the caller.
            return ImportRecordsForBatchWithoutTrans(entityList,
                 "WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES",
                 TALVEVEX.WELSAVIO.CBM.DAL.Struct.TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }


        public int DeleteMarkingCandidateUnitResultEntriesByTesting(string testing)
        {
            // Removes only the entry rows; the unit results and paper results used to find them
            // stay in place.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                             " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                             " where CANDIDATE_PAPER_RESULT in" +
                             " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING))";

            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);

            // Returns the number of entry rows deleted, which is 0 when the testing has no paper
            // results.
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidateUnitResultEntriesByAssessment(string testing, string assessment)
        {
            // Filters paper results on the ASSESSMENT column, in contrast to
            // DeleteMarkingCandidateUnitResultEntriesByAsseCodeAndProvCode, which filters on
            // ASSESSMENT_CODE.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
            " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
            " where CANDIDATE_PAPER_RESULT in" +
            " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            // Both TESTING and ASSESSMENT must match the same paper result row for its entries to
            // be removed.
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidateUnitResultEntriesByAsseAndProvCode(string testing, string assessment, string provinceCode)
        {
            // Narrows the testing-and-assessment delete further to paper results whose
            // PROVINCE_CODE equals the given code.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
            " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
            " where CANDIDATE_PAPER_RESULT in" +
            " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PROVINCE_CODE=@PROVINCE_CODE))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidateUnitResultEntriesByProvCode(string testing, string provinceCode)
        {
            // Drops the assessment condition, so entries for every assessment within the testing
            // and province are deleted.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
            " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
            " where CANDIDATE_PAPER_RESULT in" +
            " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and PROVINCE_CODE=@PROVINCE_CODE))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidateUnitResultEntriesByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is placed verbatim inside CANDIDATE in ( ), so it must be text that
            // SQL Server accepts there, either a value list or a subquery returning one column of
            // candidate keys.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                " where CANDIDATE_PAPER_RESULT in" +
                " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and  CANDIDATE in (" + candidateQuery + ")))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            // Only TESTING is bound; any values used by candidateQuery must already be inside its
            // text.
            return Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidateUnitResultEntriesByAsseCodeAndProvCode(string testing, string assessmentCode, string provinceCode)
        {
            // Uses the ASSESSMENT_CODE column of the paper results together with PROVINCE_CODE,
            // both bound as strings.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
            " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
            " where CANDIDATE_PAPER_RESULT in" +
            " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT_CODE=@ASSESSMENT_CODE and PROVINCE_CODE=@PROVINCE_CODE))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            Database.AddInParameter(dbCommand, "ASSESSMENT_CODE", DbType.String, assessmentCode);
            Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            return Database.ExecuteNonQuery(dbCommand);
        }

        //DeleteMarkingCandidateUnitResultEntriesByCandidateTestCode
        public int DeleteMarkingCandidateUnitResultEntriesByCandidateTestCode(string testCode)
        {
            // The candidate is found by a scalar subquery on CBT_TR_CANDIDATES: if no candidate
            // has the test code it yields NULL and nothing is deleted, and if more than one row
            // matches SQL Server raises an error instead of deleting. There is no testing or
            // assessment filter, so entries across all testings for that candidate go.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                " where CANDIDATE_PAPER_RESULT in" +
                " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE=(select candidate_sid from CBT_TR_CANDIDATES where test_code=@test_code)))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            // The parameter is named test_code in lower case to match the @test_code placeholder
            // in the text.
            Database.AddInParameter(dbCommand, "test_code", DbType.String, testCode);
            return Database.ExecuteNonQuery(dbCommand);
        }


        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
           LoadViewMarkingCandidateUnitResultEntries(string testingSID,
            string assessmentSID,
            string province)
        {
            // Reads from the view rather than the base table, so province, testing and assessment
            // can be filtered directly without the nested subqueries used by the deletes.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where PROVINCE_CODE=@PROVINCE_CODE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT " 
                            ;
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, province);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            // The raw reader is wrapped so callers get typed view entities; the wrapper holds the
            // open reader until the caller finishes with it.
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }

        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
          LoadViewMarkingCandidateUnitResultEntries(string testingSID,
            string assessmentSID,
           string province,
           int markMode)
        {
            // Identical to the three-argument overload except for the extra MARK_MODE condition.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where PROVINCE_CODE=@PROVINCE_CODE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and MARK_MODE=@MARK_MODE"
                            ;
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, province);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            // MARK_MODE is the only parameter bound as DbType.Int32; every other filter in this
            // class is bound as a string.
            Database.AddInParameter(dbCommand, "MARK_MODE", DbType.Int32, markMode);

            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }

        


        //DeleteMKCandidateUnitResultEntriesByCandidateSID
        public int DeleteMKCandidateUnitResultEntriesByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // All three conditions apply to one paper result row, so only entries of that
            // candidate in that assessment and testing are removed.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                 " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                 " where CANDIDATE_PAPER_RESULT in" +
                 " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, candidateSID);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return Database.ExecuteNonQuery(dbCommand);
        }


        public int DeleteMKCandidateUnitResultEntriesByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // The candidate SIDs are turned into SQL text by SQLHelper.FormatParamsToString and
            // placed inside the IN list, while TESTING is bound as a parameter.
            string cmdText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES" +
                 " where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULTS" +
                 " where CANDIDATE_PAPER_RESULT in" +
                 " (select SID from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and TESTING=@TESTING))";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return Database.ExecuteNonQuery(dbCommand);
        }



        //LoadViewMKCandidateUnitResultEntriesByCandidateSID 
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
         LoadViewMKCandidateUnitResultEntriesByCandidateSID(string candidateSID,
          string assessmentSID,
          string testingSID)
        {
            // Per-candidate read of the view, using the same three keys as
            // DeleteMKCandidateUnitResultEntriesByCandidateSID.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING ";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, candidateSID);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }

        //LoadViewMKCandidateUnitResultEntriesByCandidateSID 
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
         LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(IEnumerable<string> candidateSIDs,
          string assessmentSID,
          string testingSID)
        {
            // An empty sequence returns a wrapper around a null reader without touching the
            // database; callers must handle that wrapper as well as one built on live rows. The
            // sequence is enumerated here by Count() and again by FormatParamsToString, so it
            // should give the same items each time.
            if (candidateSIDs.Count() == 0)
            {
                return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(null);
            } 
            
            // The candidate values are part of the SQL text; only ASSESSMENT and TESTING are bound
            // parameters.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING ";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }

        //LoadViewMKCandidateUnitResultEntriesByCandidateSID 
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
         LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(IEnumerable<string> candidateSIDs,
          string testingSID)
        {
            // Same empty-sequence short cut as the overload with an assessment: no query is sent
            // and a wrapper over null is returned.
            if (candidateSIDs.Count() == 0)
            {
                return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(null);
            } 
            
            // Without the assessment filter this returns entries for the listed candidates across
            // all assessments in the testing.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and TESTING=@TESTING ";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }

        //EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader 
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
         LoadViewMKCandidateUnitResultEntriesByCPRSID(string mkCandidatePaperResultSID)
        {
            // Selects every entry under a single paper result by its SID, with no testing or
            // candidate filter needed because that SID already fixes both.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where CANDIDATE_PAPER_RESULT=@CANDIDATE_PAPER_RESULT";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "CANDIDATE_PAPER_RESULT", DbType.String, mkCandidatePaperResultSID);
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }


        //LoadViewMKCandidateUnitResultEntriesByCUR
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
         LoadViewMKCandidateUnitResultEntriesByCURSID(string mkCandidateUnitResultSID)
        {
            // Narrowest lookup in the class: entries belonging to one unit result SID, read
            // through the view so its extra columns come along.
            string cmdText = "select * from VIEW_WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRIES where CANDIDATE_UNIT_RESULT=@CANDIDATE_UNIT_RESULT";
            DbCommand dbCommand = GetSqlStringCommand(this.Database,
                cmdText);
            Database.AddInParameter(dbCommand, "CANDIDATE_UNIT_RESULT", DbType.String, mkCandidateUnitResultSID);
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(
                Database.ExecuteReader(dbCommand));
        }


        #endregion
    }
}

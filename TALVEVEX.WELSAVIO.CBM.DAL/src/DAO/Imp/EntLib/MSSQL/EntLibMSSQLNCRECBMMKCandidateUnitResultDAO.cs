/*
 * Reads, writes and deletes candidate unit result rows through the Database object inherited from
 * EntLibMSSQLDAO, using SQL text assembled from DataTableNames and the entity's PROP_ column
 * constants. Unit results carry no testing, assessment, province or candidate columns of their
 * own, so each query that filters on those goes through the paper result table, matching
 * CANDIDATE_PAPER_RESULT against paper result SID. Imports and list inserts pass the
 * TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS field list to base-class helpers, while single
 * inserts, updates and deletes bind values with AddInParameter and return the affected row count.
 * Readers are handed back open, so the caller must close or dispose them.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

using TelleRio.Biz.DataField;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.Biz.Model;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Data access object for candidate unit results on SQL Server; every method builds its own
    /// command from this.Database, so calls share no state beyond the base class's database handle.
    /// </summary>
    public class EntLibMSSQLNCRECBMMKCandidateUnitResultDAO : EntLibMSSQLDAO, INCRECBMMKCandidateUnitResultDAO
    {
        /// <summary>
        /// The connection string goes to the base constructor, which supplies the Database instance
        /// that every method here uses.
        /// </summary>
        public EntLibMSSQLNCRECBMMKCandidateUnitResultDAO(string connectionString)
            : base(connectionString)
        { 
        }

        /// <summary>
        /// Feeds every row of the reader into the unit result table through the base row-by-row
        /// import helper and returns that helper's count.
        /// </summary>
        public int ImportMarkingCandidateUnitResults(IDataReader dataReader)
        {
            // The table name and field list are the same ones the batch paths use, so all three
            // import routes map columns identically.
            return this.ImportRecordsForEach(dataReader, DataTableNames.MARKING_CANDIDATE_UNIT_RESULT, TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
        }

        /// <summary>
        /// Same input and column mapping as ImportMarkingCandidateUnitResults, but routed through
        /// the base batch import helper.
        /// </summary>
        public int ImportMarkingCandidateUnitResultsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(dataReader, DataTableNames.MARKING_CANDIDATE_UNIT_RESULT, TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
        }

        /// <summary>
        /// Returns every unit result that belongs to any paper result of the given testing.
        /// </summary>
        public IDataReader ExportMarkingCandidateUnitResultsByTesting(string testing)
        {
            // Unit results hold no TESTING column, so the filter is applied to the paper result
            // table and carried over through its SID.
            string sql = "select * from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            // The parameter name must line up with the literal @TESTING in the SQL text, since SQL
            // Server binds parameters by name.
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);

            // The reader stays open on its connection until the caller closes or disposes it.
            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Like the by-testing export, but further limited to paper results whose CANDIDATE is in
        /// the supplied list.
        /// </summary>
        public IDataReader ExportMarkingCandidateUnitResultsByCandidates(string testing, IEnumerable<string> candidates)
        { 
            // An empty list is replaced by null because "in ()" is a syntax error in SQL Server.
            // For example, with no candidates the text becomes "CANDIDATE in (null)". A comparison
            // with NULL is never true, so the subquery yields no SIDs and the reader comes back
            // with no rows. With candidates, SQLHelper.FormatParamsToString writes the values into
            // the text itself, so only TESTING is bound as a parameter.
            string sql = "select * from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where CANDIDATE in (" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + ") and TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);
            
            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Inserts one unit result and returns the affected row count from ExecuteNonQuery, which
        /// is 1 when the insert succeeds.
        /// </summary>
        public int InsertMarkingCandidateUnitResult(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity)
        {
            // The column list and the @ placeholders are built from the same PROP_ constants in
            // the same order, ten of each. A column added to one list must be added to the other,
            // and also bound below.
            string sql = "insert into " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + "(" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SID + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_UNIT_SEQ + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SCORE + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_DETAILS + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_PARAMETERS + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_XF_BUNDLE + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ANSWER_STATE + "," + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ERROR_CODE + ") values(@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SID + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_UNIT_SEQ + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SCORE + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_DETAILS + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_PARAMETERS + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_XF_BUNDLE + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ANSWER_STATE + ",@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ERROR_CODE + ")";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            // The four key and text columns are bound as strings straight from the entity.
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SID, DbType.String, entity.SID);
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT, DbType.String, entity.CANDIDATE_PAPER_RESULT);
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT, DbType.String, entity.UNIT);
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_UNIT_SEQ, DbType.String, entity.CANDIDATE_UNIT_SEQ);
            // Only SCORE passes through SQLValue.FromSingle before binding. The three Int32
            // columns further down take the entity values as they are.
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SCORE, DbType.Single, SQLValue.FromSingle(entity.SCORE));
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_DETAILS, DbType.String, entity.DETAILS);
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_PARAMETERS, DbType.String, entity.PARAMETERS);
            // XF_BUNDLE, ANSWER_STATE and ERROR_CODE are bound as Int32.
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_XF_BUNDLE, DbType.Int32, entity.XF_BUNDLE);
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ANSWER_STATE, DbType.Int32, entity.ANSWER_STATE);
            Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ERROR_CODE, DbType.Int32, entity.ERROR_CODE);

            // A duplicate SID or a failed constraint surfaces here as a database exception; the
            // method does no check of its own first.
            return Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// The list overload of the insert delegates to the generic base batch importer, with the
        /// same table and field list as the reader imports.
        /// </summary>
        public int InsertMarkingCandidateUnitResult(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entityList)
        {
            // The field list decides which entity properties become columns, so it must cover the
            // same ten columns as the single-row insert.
            return this.ImportRecordsForBatch<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>(entityList, DataTableNames.MARKING_CANDIDATE_UNIT_RESULT, TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
        }

        /// <summary>
        /// Same list and column mapping as the list overload of InsertMarkingCandidateUnitResult,
        /// but it calls the base ImportRecordsForBatchWithoutTrans helper.
        /// </summary>
        public int InsertMarkingCandidateUnitResultsWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entityList)
        {
            return this.ImportRecordsForBatchWithoutTrans<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>(entityList, DataTableNames.MARKING_CANDIDATE_UNIT_RESULT, TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
        }

        /// <summary>
        /// Deletes every unit result under paper results of the testing and returns how many unit
        /// rows went; the paper result rows themselves stay.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByTesting(string testing)
        {
            // The delete is scoped by subquery because the testing key lives only on the paper
            // result table.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);

            return this.Database.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Narrows the by-testing delete to paper results that also match the given ASSESSMENT
        /// value.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByAssessment(string testing, string assessment)
        {
            // Both conditions sit inside the subquery, so a paper result must match testing and
            // assessment together before its unit results are removed.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT 
                + " where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT)";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ASSESSMENT, DbType.String, assessment);

            return this.Database.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Deletes unit results for paper results of the testing whose CANDIDATE appears in
        /// candidateQuery, which becomes the contents of the IN list.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByCandidateQuery(string testing, string candidateQuery)
        {
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + "))";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);
            
            return this.Database.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Scopes the delete by testing and the paper result's province code.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByProvCode(string testing, string provinceCode)
        {
            // PROVINCE_CODE comes from the paper result constants because that is the table the
            // subquery reads.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where TESTING=@TESTING and " + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + ")";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);
            // The parameter name is the same constant used after the @ in the text, which keeps
            // the two in step if the constant changes.
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE, DbType.String, provinceCode);

            return this.Database.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Adds an ASSESSMENT match to the testing-and-province delete; all three conditions must
        /// hold on the same paper result.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByAsseAndProvCode(string testing, string assessment, string provinceCode)
        {
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where TESTING=@TESTING and " + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT + " and " + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + ")";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT, DbType.String, assessment);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE, DbType.String, provinceCode);

            return this.Database.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Differs from DeleteMarkingCandidateUnitResultsByAsseAndProvCode only in matching the
        /// paper result's ASSESSMENT_CODE column instead of ASSESSMENT.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByAsseCodeAndProvCode(string testing, string assessmentCode, string provinceCode)
        {
            // All three filters are ANDed, so an empty or unmatched code deletes nothing.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where TESTING=@TESTING and " + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT_CODE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT_CODE + " and " + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + ")";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_TESTING, DbType.String, testing);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT_CODE, DbType.String, assessmentCode);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE, DbType.String, provinceCode);

            return this.Database.ExecuteNonQuery(cmd);

        }

        /// <summary>
        /// Finds a candidate through CBT_TR_CANDIDATES by test code, then deletes the unit results
        /// under all of that candidate's paper results, across every testing.
        /// </summary>
        public int DeleteMarkingCandidateUnitResultsByCandidateTestCode(string testCode)
        {
            // "candidate=(select ...)" is a scalar subquery. It needs at most one
            // CBT_TR_CANDIDATES row per test_code, because SQL Server raises an error when such a
            // subquery returns more than one value. With no matching row it yields NULL, and
            // nothing is deleted.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where candidate=(select candidate_sid from CBT_TR_CANDIDATES where test_code=@test_code))";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            // The parameter name is a literal here; it must match @test_code in the text.
            this.Database.AddInParameter(cmd, "test_code", DbType.String, testCode);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Deletes the unit results of one candidate's paper results, matched on candidate,
        /// assessment and testing together.
        /// </summary>
        public int DeleteMKCandidateUnitResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Unlike the delete by test code, this keys directly on the paper result's CANDIDATE
            // value, with no lookup in the candidates table.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_CANDIDATE, DbType.String, candidateSID);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT, DbType.String, assessmentSID);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING, DbType.String, testingSID);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Deletes unit results for several candidates within one testing, across all assessments.
        /// </summary>
        public int DeleteMKCandidateUnitResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // The candidate values are formatted into the text by SQLHelper.FormatParamsToString,
            // and only TESTING is bound. Unlike the export by candidates, no empty-list substitute
            // is applied here.
            string sql = "delete from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT
                + " where CANDIDATE_PAPER_RESULT in (select SID from " + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT
                + " where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and TESTING=@TESTING)";

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING, DbType.String, testingSID);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Sets SCORE on the unit result identified by the pair of paper result and unit, and
        /// returns the number of rows changed.
        /// </summary>
        public int UpdateMarkingCandidateUnitResultScore(string candidatePaperResult, string markingUnit, float score)
        {
            // For example, arguments "P1", "U3" and 7.5 update SCORE to 7.5 on rows where
            // CANDIDATE_PAPER_RESULT='P1' and UNIT='U3'. If no row has that pair, the update
            // returns 0 and inserts nothing.
            string sql = "update " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " set " + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SCORE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SCORE + " where " + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + " and " + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT;

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT, DbType.String, candidatePaperResult);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT, DbType.String, markingUnit);
            // The score is converted with SQLValue.FromSingle, the same way the single-row insert
            // binds SCORE.
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_SCORE, DbType.Single, SQLValue.FromSingle(score));

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Same targeting as the score update, keyed on paper result and unit, but it writes
        /// ANSWER_STATE.
        /// </summary>
        public int UpdateMarkingCandidateUnitResultAsnwerState(string candidatePaperResult, string markingUnit, int answerState)
        {
            string sql = "update " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " set " + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ANSWER_STATE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ANSWER_STATE + " where " + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + " and " + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT;

            DbCommand cmd = GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT, DbType.String, candidatePaperResult);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT, DbType.String, markingUnit);
            // Here the value passes through SQLValue.FromInt, whereas the single-row insert binds
            // entity.ANSWER_STATE directly.
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_ANSWER_STATE, DbType.Int32, SQLValue.FromInt(answerState));

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Loads unit results for one testing, assessment and province, limited to units whose
        /// marking unit has the given mark mode, and wraps the open reader in the entity reader
        /// type.
        /// </summary>
        public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMarkingCandidateUnitResults(string testing, string assessment, string provinceCode, int markMode)
        {
            // Three tables are joined in the where clause: unit result to paper result on
            // CANDIDATE_PAPER_RESULT = SID, and unit result to marking unit on UNIT = SID. Because
            // these are inner joins, a unit result whose UNIT has no marking unit row is left out.
            // There is no order by, so row order is up to the server.
            string sql = "select mcurs.* from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " mcurs," + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT + " mcprs, " + DataTableNames.MARKING_UNIT + " mus where mcurs." + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=mcprs."
                + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_SID + " and mcurs." + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_UNIT + "=mus." + WELSAVIO_CBM_MARKING_UNIT.PROP_SID + " and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE + "=@PROVINCE_CODE and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING 
                + "=@TESTING and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT 
                + "=@ASSESSMENT and mus." 
                + WELSAVIO_CBM_MARKING_UNIT.PROP_MARK_MODE + "=@MARK_MODE";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_PROVINCE_CODE, DbType.String, provinceCode);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING, DbType.String, testing);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT, DbType.String, assessment);
            // markMode is bound as Int32 to match the MARK_MODE filter; the order in which
            // parameters are added does not matter because they bind by name.
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_UNIT.PROP_MARK_MODE, DbType.Int32, markMode);

            // The wrapper takes over the open data reader; disposing the wrapper is how the caller
            // releases it.
            return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(this.Database.ExecuteReader(cmd));
        }

        /// <summary>
        /// Loads one candidate's unit results for an assessment and testing, ordered by
        /// CANDIDATE_UNIT_SEQ so units come back in sequence.
        /// </summary>
        public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Only mcurs columns are selected, so the joined paper result serves purely as a
            // filter and adds no columns to the reader.
            string sql = "select mcurs.* from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " mcurs," + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT + " mcprs where mcurs." + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=mcprs." 
                + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_SID + " and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_CANDIDATE + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_CANDIDATE + " and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT + " and mcprs." 
                + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING + " order by mcurs.CANDIDATE_UNIT_SEQ";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_CANDIDATE, DbType.String, candidateSID);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT, DbType.String, assessmentSID);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING, DbType.String, testingSID);

            return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(this.Database.ExecuteReader(cmd));
        }

        /// <summary>
        /// Multi-candidate version of the load by candidate SID, still limited to one assessment
        /// and testing and ordered by CANDIDATE_UNIT_SEQ.
        /// </summary>
        public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID)
        {
            // An empty list returns a wrapper around a null reader without going to the database,
            // so callers always get an object back. Count() walks the whole sequence, and
            // FormatParamsToString walks it again below.
            if (candidateSIDs.Count() == 0)
                return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(null);

            // As in the other candidate-list queries, the SIDs are written into the text and only
            // ASSESSMENT and TESTING are bound.
            string sql = "select mcurs.* from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " mcurs," + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT + " mcprs where mcurs." + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=mcprs." 
                + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_SID + " and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_CANDIDATE + " in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT + " and mcprs." 
                + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING + " order by mcurs.CANDIDATE_UNIT_SEQ";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_ASSESSMENT, DbType.String, assessmentSID);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING, DbType.String, testingSID);

            return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(this.Database.ExecuteReader(cmd));
        }

        /// <summary>
        /// Same as the overload above but with no assessment filter, so it returns unit results
        /// from every assessment in the testing.
        /// </summary>
        public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // The same empty-list short cut applies: no query runs, and the wrapper holds null.
            if (candidateSIDs.Count() == 0)
                return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(null);

            // Without the assessment condition, one candidate's paper results from several
            // assessments can interleave in the CANDIDATE_UNIT_SEQ ordering.
            string sql = "select mcurs.* from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " mcurs," + DataTableNames.MARKING_CANDIDATE_PAPER_RESULT + " mcprs where mcurs." + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=mcprs." 
                + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_SID + " and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_CANDIDATE + " in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and mcprs." + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING + "=@" + WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING + " order by mcurs.CANDIDATE_UNIT_SEQ";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT.PROP_TESTING, DbType.String, testingSID);

            return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(this.Database.ExecuteReader(cmd));
        }


        /// <summary>
        /// Loads the unit results of a single paper result by its SID, the one lookup here that
        /// needs no join.
        /// </summary>
        public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCPRSID(string mkCandidatePaperResultSID)
        {
            // The ordering by CANDIDATE_UNIT_SEQ matches the other per-candidate loads, so callers
            // see units in the same order whichever path they use.
            string sql = "select mcurs.* from " + DataTableNames.MARKING_CANDIDATE_UNIT_RESULT + " mcurs where mcurs." + WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT + "=@CANDIDATE_PAPER_RESULT order by mcurs.CANDIDATE_UNIT_SEQ";

            DbCommand cmd = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(cmd, WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT.PROP_CANDIDATE_PAPER_RESULT, DbType.String, mkCandidatePaperResultSID);

            // As with the other loads, the open reader is owned by the returned wrapper and stays
            // open until the caller disposes it.
            return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(this.Database.ExecuteReader(cmd));
        }

    }
}

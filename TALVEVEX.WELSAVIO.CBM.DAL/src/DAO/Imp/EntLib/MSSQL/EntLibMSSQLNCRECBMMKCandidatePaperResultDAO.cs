/*
 * Reads, writes and deletes rows of the WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS table through
 * the Database object inherited from the base DAO. Each method builds a command from a fixed SQL
 * string, binds named parameters and runs it at once, returning an affected-row count, a scalar
 * count, a single score, a dictionary or an open reader. Reader-returning methods leave the
 * IDataReader open after they return (some wrap it in an entity reader), so the caller owns it and
 * should dispose it. Bulk import and list insert are handed to base helpers that receive the table
 * name and the column list from TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields(). The
 * topic-number update is the one method here that opens its own TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using System.Data.Common;
using System.Data;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Transactions;
using TelleRio.Biz.Profile;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// SQL Server implementation of INCRECBMMKCandidatePaperResultDAO; apart from the base helpers,
    /// every query and statement targets the marking candidate paper results table.
    /// </summary>
    public class EntLibMSSQLNCRECBMMKCandidatePaperResultDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib.EntLibMSSQLDAO, INCRECBMMKCandidatePaperResultDAO
    {
        
        /// <summary>
        /// Lists 18 columns with a matching named parameter for each, and
        /// InsertMarkingCandidatePaperResult binds all 18 by name. Adding a column means changing
        /// the column list, the values list and the bindings together, or the insert fails on an
        /// undeclared or unbound parameter.
        /// </summary>
        const string COMMAND_TEXT_INSERT = "insert into WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS(SID,CANDIDATE,TESTING,ASSESSMENT,PAPER,TOPICNO,DLCS,JSSJ,EMFS,ASSESSMENT_CODE,PROVINCE_CODE,CBT_TR_SESSION_SID,CBT_TR_AA_SID,CBT_TR_AAP_SID,CBT_TR_PAPER_SID,CBT_TR_ASSESSMENT_SID,CBT_TR_TESTING_SID,CBT_TR_EXAM_SID) values(@SID,@CANDIDATE,@TESTING,@ASSESSMENT,@PAPER,@TOPICNO,@DLCS,@JSSJ,@EMFS,@ASSESSMENT_CODE,@PROVINCE_CODE,@CBT_TR_SESSION_SID,@CBT_TR_AA_SID,@CBT_TR_AAP_SID,@CBT_TR_PAPER_SID,@CBT_TR_ASSESSMENT_SID,@CBT_TR_TESTING_SID,@CBT_TR_EXAM_SID)";

        /// <summary>
        /// The connection string goes straight to the base class, which supplies the Database used
        /// by every method below.
        /// </summary>
        public EntLibMSSQLNCRECBMMKCandidatePaperResultDAO(string connectionString)
            : base(connectionString)
        {

        }

        #region 考生阅卷结果导入导出相关函数
        /// <summary>
        /// Returns every column of every row for one testing as a live reader, for export; nothing
        /// is read or buffered here.
        /// </summary>
        public IDataReader ExportCandidatePaperResult(string testing)
        {
            string commandText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING ";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand,"TESTING", DbType.String, testing);
            return this.Database.ExecuteReader(dbCommand);
        }

        public IDataReader ExportCandidatePaperResultByCandidates(string testing, IEnumerable<string> candidates)
        {
            // When candidates is empty the list becomes the literal null, giving "CANDIDATE in
            // (null) and TESTING=@TESTING", which matches no row because a comparison with NULL is
            // never true, so the caller gets an empty reader instead of an "in ()" syntax error.
            // The candidate values are formatted into the SQL text; only TESTING is bound as a
            // parameter.
            string commandText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE in (" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + ") and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return this.Database.ExecuteReader(dbCommand);
        }

        public int ImportCandidatePaperResult(IDataReader dataReader)
        {

            // Row-by-row import from any reader; the base helper receives the table name and the
            // field list, and its integer result is passed back unchanged.
            return base.ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS", TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }

        public int ImportCandidatePaperResultForBatch(IDataReader dataReader)
        {
            // Same inputs as the row-by-row import, but routed to the base batch helper.
            return base.ImportRecordsForBatch(dataReader, "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS", TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }
        #endregion

        #region 增加
        /// <summary>
        /// Inserts the marking candidate paper result.
        /// </summary>
        public int InsertMarkingCandidatePaperResult(Entity.WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity)
        {
            // Reuses the shared insert text, so the parameter names bound below must match its
            // @-placeholders exactly.
            string commandText = COMMAND_TEXT_INSERT;
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "SID", DbType.String, entity.SID);
            this.Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, entity.CANDIDATE);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, entity.TESTING);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, entity.PAPER);
            this.Database.AddInParameter(dbCommand, "TOPICNO", DbType.String, entity.TOPICNO);
            // DLCS and EMFS go through SQLValue.FromInt and FromSingle before binding, while the
            // string columns and JSSJ, bound as DbType.DateTime, are passed as the entity holds
            // them.
            this.Database.AddInParameter(dbCommand, "DLCS", DbType.Int32, SQLValue.FromInt(entity.DLCS));
            this.Database.AddInParameter(dbCommand, "JSSJ", DbType.DateTime, entity.JSSJ);
            this.Database.AddInParameter(dbCommand, "EMFS", DbType.Single, SQLValue.FromSingle(entity.EMFS));
            this.Database.AddInParameter(dbCommand, "ASSESSMENT_CODE", DbType.String, entity.ASSESSMENT_CODE);
            this.Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, entity.PROVINCE_CODE);
            this.Database.AddInParameter(dbCommand, "CBT_TR_SESSION_SID", DbType.String, entity.CBT_TR_SESSION_SID);
            this.Database.AddInParameter(dbCommand, "CBT_TR_AA_SID", DbType.String, entity.CBT_TR_AA_SID);
            this.Database.AddInParameter(dbCommand, "CBT_TR_AAP_SID", DbType.String, entity.CBT_TR_AAP_SID);
            this.Database.AddInParameter(dbCommand, "CBT_TR_PAPER_SID", DbType.String, entity.CBT_TR_PAPER_SID);
            this.Database.AddInParameter(dbCommand, "CBT_TR_ASSESSMENT_SID", DbType.String, entity.CBT_TR_ASSESSMENT_SID);
            this.Database.AddInParameter(dbCommand, "CBT_TR_TESTING_SID", DbType.String, entity.CBT_TR_TESTING_SID);
            this.Database.AddInParameter(dbCommand, "CBT_TR_EXAM_SID", DbType.String, entity.CBT_TR_EXAM_SID);
            // A single-row insert, so the returned count is the rows affected by this one
            // statement.
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Import MarkingCandidate List
        /// </summary>
        public int InsertMarkingCandidatePaperResult(IList<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entityList)
        {
            // List overload: the typed entity list, table name and field list go to the generic
            // base batch importer instead of one insert per entity.
            return base.ImportRecordsForBatch<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT>(entityList, "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS", TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }

        public int InsertMarkingCandidatePaperResultsWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entityList)
        {
            // Same table and field list as the overload above, but sent to the base helper
            // ImportRecordsForBatchWithoutTrans.
            return base.ImportRecordsForBatchWithoutTrans<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT>(entityList, "WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS", TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }

        /// <summary>
        /// Each pair carries a row SID as Key and the new TOPICNO as Value. The result is the sum
        /// of affected rows; for example three pairs that each match one row return 3, and a pair
        /// whose SID matches nothing adds 0.
        /// </summary>
        public int UpdateMKCPRTopicNosWithTrans(IEnumerable<KeyValuePair<string, string>> mkcprSID_topicNo_coll)
        {
            string commandText = "update WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS set TOPICNO=@TOPICNO where SID=@SID";
            // One command object is built once and reused for every pair.
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            int result = 0;

            // All updates share one scope: if any ExecuteNonQuery throws, Complete is never
            // reached and disposing the scope rolls back the updates already run.
            using (TransactionScope trans = TransactionScopeFactory.MakeDefault())
            {
                var e = mkcprSID_topicNo_coll.GetEnumerator();
                while (e.MoveNext())
                {
                    // Parameters must be cleared on each pass; otherwise the second pair would add
                    // a second SID and TOPICNO parameter to the same command.
                    dbCommand.Parameters.Clear();
                    var item = e.Current;
                    this.Database.AddInParameter(dbCommand, "SID", DbType.String, item.Key);
                    this.Database.AddInParameter(dbCommand, "TOPICNO", DbType.String, item.Value);
                    result += this.Database.ExecuteNonQuery(dbCommand);
                }
                // Complete has to be called before the using block disposes the scope, or the work
                // is rolled back. With an empty collection the loop is skipped and 0 is returned.
                trans.Complete();
                return result;
            }

        }

        #endregion

        #region 删除

        /// <summary>
        /// Deletes the marking candidate paper results by testing.
        /// </summary>
        public int DeleteMarkingCandidatePaperResultsByTesting(string testing)
        {
            // Removes every row of one testing and returns how many rows were deleted.
            var commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING";
            var dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Deletes the marking candidate paper results by assessment.
        /// </summary>
        public int DeleteMarkingCandidatePaperResultsByAssessment(string testing, string assessment)
        {
            // Narrows the delete to one assessment within the testing; TESTING stays in every
            // delete filter except the test-code one below.
            var commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            var dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidatePaperResultsByAsseAndProvCode(string testing, string assessment, string provinceCode)
        {
            // Filters on the ASSESSMENT column plus province, unlike the AsseCode variant further
            // down, which filters on ASSESSMENT_CODE.
            var commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PROVINCE_CODE=@PROVINCE_CODE";
            var dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidatePaperResultsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is placed verbatim inside IN (...), so it must already be a valid SQL
            // fragment such as a subquery or a literal list; for example "select SID from T"
            // yields "CANDIDATE in (select SID from T)". An empty string gives "in ()", which SQL
            // Server rejects. Only TESTING is bound.
            var commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + ")";
            var dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidatePaperResultsByProvCode(string testing, string provinceCode)
        {
            // Deletes a whole province's rows within one testing, across all assessments.
            var commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and PROVINCE_CODE=@PROVINCE_CODE";
            var dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidatePaperResultsByAsseCodeAndProvCode(string testing, string assessmentCode, string provinceCode)
        {
            // Matches ASSESSMENT_CODE rather than ASSESSMENT, so callers holding a code instead of
            // an assessment SID use this variant.
            var commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT_CODE=@ASSESSMENT_CODE and PROVINCE_CODE=@PROVINCE_CODE";
            var dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT_CODE", DbType.String, assessmentCode);
            this.Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMarkingCandidatePaperResultsByCandidateTestCode(string testCode)
        {
            // The candidate is found through a scalar subquery on CBT_TR_CANDIDATES by test_code,
            // and no TESTING filter is applied, so that candidate's rows in every testing are
            // removed. If no candidate has the code the subquery yields NULL and nothing is
            // deleted; if more than one has it, SQL Server raises an error because "=" needs a
            // single value.
            string commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where candidate=(select candidate_sid from CBT_TR_CANDIDATES where test_code=@test_code)";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "test_code", DbType.String, testCode);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMKCandidatePaperResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Removes one candidate's rows for one assessment within one testing.
            string commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, candidateSID);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        public int DeleteMKCandidatePaperResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // Unlike the export by candidates, there is no empty-list check here; the list is
            // formatted into the IN clause as text and only TESTING is bound.
            string commandText = "delete from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return this.Database.ExecuteNonQuery(dbCommand);
        }

        #endregion

        #region 查询

        /// <summary>
        /// Loads the marking candidate paper result count.
        /// </summary>
        public int LoadMarkingCandidatePaperResultCountByTesting(string testing)
        {
            // count(*) always yields one row, and its value is converted with SQLValue.GetInt.
            string commandText = "select count(*) from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            return SQLValue.GetInt(this.Database.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// Loads the marking candidate paper result count.
        /// </summary>
        public int LoadMarkingCandidatePaperResultCountByAssessment(string testing, string assessment)
        {
            // Same count narrowed by assessment; both filters are bound parameters.
            string commandText = "select count(*) from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            return SQLValue.GetInt(this.Database.ExecuteScalar(dbCommand));
        }

        public float LoadMarkingCandidatePaperResultEmfsByPath(string candidate, string testing, string assessment, string paper)
        {
            // The four values form the lookup path; only the first matching row is read.
            string commandText = "select EMFS from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE=@CANDIDATE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PAPER=@PAPER";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, candidate);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(dbCommand, "PAPER", DbType.String, paper);
            // The reader is disposed by the using block on every path, including the early return
            // inside it.
            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommand))
            {
                if (dataReader.Read())
                {
                    var val = dataReader["EMFS"];
                    // Returns 0 both when no row matches and when EMFS is NULL, so callers cannot
                    // tell a missing result from a stored zero; for example a stored 87.5 returns
                    // 87.5f and NULL returns 0f.
                    return val == DBNull.Value ? 0f : Convert.ToSingle(val);
                }
            }
            return 0f;
        }

        /// <summary>
        /// load Marking Candidate Paper Results
        /// </summary>
        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMarkingCandidatePaperResults(string testing, string assessment, string provinceCode)
        {
            // Province, testing and assessment are all bound. The open reader is wrapped, not
            // read, here; rows are consumed through the wrapper after the method returns.
            string commandText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where PROVINCE_CODE=@PROVINCE_CODE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "PROVINCE_CODE", DbType.String, provinceCode);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessment);
            IDataReader dataReader = this.Database.ExecuteReader(dbCommand);
            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(dataReader);
        }

        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // One candidate's rows for one assessment and testing, returned through the same
            // entity-reader wrapper.
            string commandText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, candidateSID);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            IDataReader dataReader = this.Database.ExecuteReader(dbCommand);
            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(dataReader);
        }

        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID)
        {
            // An empty list is rejected before any SQL is built, so "in ()" is never sent. Count()
            // enumerates the sequence, and the formatter enumerates it again.
            if (candidateSIDs.Count() == 0)
            {
                throw new ArgumentException("candidateSIDs is empty.", "candidateSIDs");
            }
            // Candidate values are formatted into the SQL text; ASSESSMENT and TESTING are bound.
            string commandText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            IDataReader dataReader = this.Database.ExecuteReader(dbCommand);
            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(dataReader);
        }

        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // Same empty-list guard as the overload above; this overload drops the assessment
            // filter and returns all of the candidates' rows in the testing.
            if (candidateSIDs.Count() == 0)
            {
                throw new ArgumentException("candidateSIDs is empty.", "candidateSIDs");
            }
            string commandText = "select * from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            IDataReader dataReader = this.Database.ExecuteReader(dbCommand);
            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(dataReader);
        }

        public int LoadMKCandidatePaperResultCountByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Count for one candidate, assessment and testing; a result above 0 means at least one
            // row exists for that path.
            string commandText = "select count(*) from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            this.Database.AddInParameter(dbCommand, "CANDIDATE", DbType.String, candidateSID);
            this.Database.AddInParameter(dbCommand, "ASSESSMENT", DbType.String, assessmentSID);
            this.Database.AddInParameter(dbCommand, "TESTING", DbType.String, testingSID);
            return SQLValue.GetInt(this.Database.ExecuteScalar(dbCommand));
        }        

        public Dictionary<string, string> LoadMKCPRCandidatePaperMappingByAll()
        {
            // No WHERE clause: reads CANDIDATE and PAPER from every row in the table.
            string commandText = "select CANDIDATE,PAPER from WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULTS";
            DbCommand dbCommand = base.GetSqlStringCommand(this.Database, commandText);
            using (IDataReader dataReader = this.Database.ExecuteReader(dbCommand))
            {
                // Filled while the reader is open and returned from inside the using block, after
                // which the reader is disposed.
                var candidatePaperDict = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    var candidateSid = SQLValue.GetString(dataReader["CANDIDATE"]);
                    var paperSid = SQLValue.GetString(dataReader["PAPER"]);
                    // Indexer assignment overwrites, so a candidate with several rows keeps only
                    // the last paper read; rows (C1,P1) then (C1,P2) give {C1: P2}. Without an
                    // ORDER BY the read order is not fixed, so which paper survives can vary.
                    candidatePaperDict[candidateSid] = paperSid;
                }
                return candidatePaperDict;
            }
        }

        #endregion
        
    }
}

/*
 * Reads and writes rows of CBT_TR_APPLY_ASSESSMENT_PAPERS on SQL Server through the Enterprise
 * Library Database object inherited from EntLibMSSQLDAO. Each method builds one SQL string with
 * named placeholders, binds values with AddInParameter and runs it once. It then returns an
 * affected-row count, a scalar, an open reader, or entities built by the entity classes'
 * MakeFromDataReader, MakeAllFromDataReader or ReadFromDataReader helpers. The preprocess,
 * extract, progress and UI section sheet views each read and update only their own subset of
 * columns of the same row, keyed on SID. Queries by candidate walk from paper rows to their apply
 * assessment, then to the owning session in CBT_TR_SESSIONS, then to the candidate tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;


namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Implements both the DAO interface and ICBTRecordImport, so the same object serves per-row
    /// queries and the two reader-based import entry points.
    /// </summary>
    public class EntLibMSSQLCBTTRApplyAssessmentPaperDAO : EntLibMSSQLDAO, ICBTTRApplyAssessmentPaperDAO, ICBTRecordImport
    {
        /// <summary>
        /// The connection string goes to the base class, which supplies the Database property used
        /// by every method here.
        /// </summary>
        public EntLibMSSQLCBTTRApplyAssessmentPaperDAO(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Hands dataReader, the table name and the column list from
        /// TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields() to the base helper ImportRecordsForEach
        /// and returns that helper's int unchanged.
        /// </summary>
        public int ImportApplyAssessmentPaperRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_APPLY_ASSESSMENT_PAPERS", TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>
        /// Differs from the method above only in calling ImportRecordsForBatch; the table name and
        /// column list passed are identical.
        /// </summary>
        public int ImportApplyAssessmentPaperRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_APPLY_ASSESSMENT_PAPERS", TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>
        /// Returns an open reader over every column of each paper row in the testing; it is not
        /// disposed here, so the caller owns it and must close it after reading.
        /// </summary>
        public IDataReader ExportApplyAssessmentPaperRecordsByTesting(string testing)
        {
            string queryField = @"select * from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "TESTING", DbType.String, testing);
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Same kind of open reader, limited to paper rows whose apply assessment is owned by a
        /// session in this testing created by one of the listed candidate accounts.
        /// </summary>
        public IDataReader ExportApplyAssessmentPaperRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // The sequence is materialised once, so the placeholder names built below and the
            // values bound in the loop come from the same ordered list.
            List<string> candidateList = candidates.ToList();
            // One placeholder per candidate, e.g. three candidates give
            // "@CANDIDATE_SID0,@CANDIDATE_SID1,@CANDIDATE_SID2"; an empty list gives "null", and
            // because IN (null) is never true the reader comes back empty instead of the SQL
            // failing on an empty IN list.
            string sids = candidateList.Count == 0 ? "null" : String.Join(",", candidateList.Select((x, index) => "@CANDIDATE_SID" + index));
            string queryField = @"select * from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + sids + ")))";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "TESTING", DbType.String, testing);
            // Each value is bound under the same index-based name written into the SQL text, so
            // the loop bounds and the Select above must stay in step.
            for (int index = 0; index < candidateList.Count; index++)
            {
                Database.AddInParameter(command, "CANDIDATE_SID" + index, DbType.String, candidateList[index]);
            }
            return Database.ExecuteReader(command);
        }

        /// <summary>
        /// Removes every paper row of the testing and returns the affected-row count, 0 when none
        /// matched.
        /// </summary>
        public int DeleteApplyAssessmentPaperRecordsByTesting(string testing)
        {
            string queryField = @"delete from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(command);
        }


        /// <summary>
        /// Only SID, APPLY_ASSESSMENT, PAPER and TESTING are written; the result, progress and UI
        /// setting columns are filled later by the Update methods below. Returns the affected-row
        /// count.
        /// </summary>
        public int InsertApplyAssessmentPaper(CBT_TR_APPLY_ASSESSMENT_PAPER entity)
        {
            string queryField = @"insert into CBT_TR_APPLY_ASSESSMENT_PAPERS(SID,APPLY_ASSESSMENT,PAPER,TESTING) values(@SID,@APPLY_ASSESSMENT,@PAPER,@TESTING)";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, entity.SID);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, entity.APPLY_ASSESSMENT);
            Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
            Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Deletes paper rows found by the same session-and-candidate path as
        /// ExportApplyAssessmentPaperRecordsByCandidates.
        /// </summary>
        public int DeleteApplyAssessmentPapersByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate list returns 0 without sending any command to the database.
            if (candidateSIDs.Count() == 0) return 0;
            List<string> candidateList = candidateSIDs.ToList();
            string sids = String.Join(",", candidateList.Select((x, index) => "@CANDIDATE_SID" + index));
            string queryField = @"delete from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + sids + ")))";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "TESTING", DbType.String, testing);
            for (int index = 0; index < candidateList.Count; index++)
            {
                Database.AddInParameter(command, "CANDIDATE_SID" + index, DbType.String, candidateList[index]);
            }
            return Database.ExecuteNonQuery(command);
        }

        public int DeleteApplyAssessmentPapersByCandidateQuery(string testing, string candidateQuery)
        {
            string queryField = @"delete from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + ")))";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(command);
        }
        /// <summary>
        /// count(*) always yields exactly one row, so the scalar is never null and Convert.ToInt32
        /// returns 0 when nothing matches.
        /// </summary>
        public int LoadApplyAssessmentPaperCountByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID, int usingState)
        {
            string queryField = @"select count(*) from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT and PAPER=@PAPER and USING_STATE=@USING_STATE";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
            Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
            object scalar = Database.ExecuteScalar(command);
            return Convert.ToInt32(scalar);
        }

        /// <summary>
        /// The using block disposes the reader as soon as MakeFromDataReader returns, so the entity
        /// must be fully built from the reader before then.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER LoadApplyAssessmentPaperBySID(string applyAssessmentPaperSID)
        {
            string queryField = @"select * from CBT_TR_APPLY_ASSESSMENT_PAPERS where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER.MakeFromDataReader(reader);
            }
        }
        
        /// <summary>
        /// The query has no ORDER BY, so when several rows share this assessment and paper, which
        /// one the entity reflects is not fixed.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER LoadApplyAssessmentPaperByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID)
        {
            string queryField = @"select * from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT and PAPER=@PAPER";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER.MakeFromDataReader(reader);
            }           
        }

        /// <summary>
        /// The loop body returns on its first pass, so only the first row's SID is read, and no
        /// matching row gives null. Without ORDER BY, which row counts as first is undefined when
        /// several match.
        /// </summary>
        public string LoadApplyAssessmentPaperSIDByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID)
        {
            string queryField = @"select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT and PAPER=@PAPER";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    return SQLValue.GetString(reader["SID"]);
                }
                return null;
            }
        }

        /// <summary>
        /// Full entities for every paper row of one apply assessment, built while the reader is
        /// still open.
        /// </summary>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER> LoadApplyAssessmentPapersByApplyAssessment(string applyAssessmentSID)
        {
            string queryField = @"select * from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Same filter as the previous method, but only the SID column is read, through the generic
        /// SQLValue helper.
        /// </summary>
        public List<string> LoadApplyAssessmentPaperSIDsByApplyAssessment(string applyAssessmentSID)
        {
            string queryField = @"select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, "SID");
            }
        }

        /// <summary>
        /// The row key comes from entity.APPLY_ASSESSMENT_PAPER, so that property must hold the
        /// paper row's SID. Only PREPROCESS_RESULT is overwritten, leaving the extract and progress
        /// columns as they were. Returns 0 if no row has that SID.
        /// </summary>
        public int UpdateApplyAssessmentPaperPreprocess(CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS entity)
        {
            string queryField = @"update CBT_TR_APPLY_ASSESSMENT_PAPERS set PREPROCESS_RESULT=@PREPROCESS_RESULT where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            Database.AddInParameter(command, "PREPROCESS_RESULT", DbType.String, entity.PREPROCESS_RESULT);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Only SID and PREPROCESS_RESULT are selected, so
        /// CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.MakeFromDataReader must work with just those
        /// two columns.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS LoadApplyAssessmentPaperPreprocessBySID(string applyAssessmentPaperSID)
        {
            string queryField = @"select SID,PREPROCESS_RESULT from CBT_TR_APPLY_ASSESSMENT_PAPERS where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Multi-row counterpart of the load above, giving one preprocess entity per paper of the
        /// apply assessment.
        /// </summary>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> LoadApplyAssessmentPaperPreprocessesByApplyAssessment(string applyAssessmentSID)
        {
            string queryField = @"select SID,PREPROCESS_RESULT from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// EXTRACT_RESULT and its interaction count are written in one statement, so this method
        /// always updates the pair together. The row is keyed by entity.APPLY_ASSESSMENT_PAPER, as
        /// in the preprocess update.
        /// </summary>
        public int UpdateApplyAssessmentPaperExtract(CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entity)
        {
            string queryField = @"update CBT_TR_APPLY_ASSESSMENT_PAPERS set EXTRACT_RESULT=@EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT=@EXTRACT_RESULT_ITRT_COUNT where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            Database.AddInParameter(command, "EXTRACT_RESULT", DbType.String, entity.EXTRACT_RESULT);
            Database.AddInParameter(command, "EXTRACT_RESULT_ITRT_COUNT", DbType.Int32, entity.EXTRACT_RESULT_ITRT_COUNT);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// PAPER is selected here as well, unlike the preprocess load, so the extract entity can
        /// carry which paper it belongs to.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT LoadApplyAssessmentPaperExtractBySID(string applyAssessmentPaperSID)
        {
            string queryField = @"select SID,PAPER,EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT from CBT_TR_APPLY_ASSESSMENT_PAPERS where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Multi-row form of the extract load, with the same four columns for every paper of the
        /// apply assessment.
        /// </summary>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> LoadApplyAssessmentPaperExtractsByApplyAssessment(string applyAssessmentSID)
        {
            string queryField = @"select SID,PAPER,EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// Reads one row's interaction count. ExecuteScalar yields null when no row has that SID,
        /// and the raw value is converted by SQLValue.GetInt.
        /// </summary>
        public int LoadAAPExtrRsltInteractionCountBySID(string applyAssessmentPaperSID)
        {
            string queryField = @"select EXTRACT_RESULT_ITRT_COUNT from CBT_TR_APPLY_ASSESSMENT_PAPERS where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            return SQLValue.GetInt(Database.ExecuteScalar(command));
        }

        /*检考进度相关*/

        public int UpdateApplyAssessmentPaperProgress(CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS entity)
        {
            // State and both times are overwritten together. Each DateTime is passed through
            // SQLValue.FromDateTime before binding, and the row is keyed by
            // entity.APPLY_ASSESSMENT_PAPER like the other updates.
            string queryField = @"update CBT_TR_APPLY_ASSESSMENT_PAPERS set PROGRESS_STATE=@PROGRESS_STATE,BEGIN_TIME=@BEGIN_TIME,END_TIME=@END_TIME where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
            Database.AddInParameter(command, "PROGRESS_STATE", DbType.Int32, entity.PROGRESS_STATE);
            Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
            Database.AddInParameter(command, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Loads only SID and the three progress columns for one row.
        /// </summary>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS LoadApplyAssessmentPaperProgressBySID(string applyAssessmentPaperSID)
        {
            string queryField = @"select SID,PROGRESS_STATE,BEGIN_TIME,END_TIME from CBT_TR_APPLY_ASSESSMENT_PAPERS where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS.MakeFromDataReader(reader);
            }
        }

        /// <summary>
        /// Progress view for every paper of one apply assessment.
        /// </summary>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS> LoadApplyAssessmentPaperProgressesByApplyAssessment(string applyAssessmentSID)
        {
            string queryField = @"select SID,PROGRESS_STATE,BEGIN_TIME,END_TIME from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS.MakeAllFromDataReader(reader);
            }
        }
        /// <summary>
        /// Wraps a value in single quotes, e.g. abc becomes 'abc'; the value itself is inserted
        /// unchanged between the quotes.
        /// </summary>
        private static Func<string, string> wh = (x) => { return "'" + x + "'"; };
        /// <summary>
        /// Loads the preprocess and extract views of every paper row that belongs to the final
        /// apply assessments for one assessment in one testing. It is limited to candidates in the
        /// given province and groups the rows by apply assessment.
        /// </summary>
        public KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByProvinceAndAssessment(string trTestingSID,string trAssessmentSID, string dvProvince)
        {
            // The two dictionaries are filled in step below. They always have the same keys, and
            // for each key the i-th preprocess and the i-th extract come from the same database
            // row.
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> applyAssessmentPreprocess = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>();
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> applyAssessmentExtract = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>();
            // Candidates of the testing whose ATTR_VALS_REGION starts with the two characters in
            // @PROVINCE and who are entered for the assessment are found first. Of their sessions
            // in this testing, only one whose create_time equals the account's newest create_time
            // across all of CBT_TR_SESSIONS is kept. So an account whose newest session lies in
            // another testing contributes nothing, and tied newest sessions are all kept. Those
            // session SIDs are matched to owners in VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL for the
            // same assessment.
            string queryField1 = "select v.SID from ( select SID,CREATE_ACCOUNT from ( select * from CBT_TR_SESSIONS where TESTING=@TESTING and CREATE_ACCOUNT in (select CANDIDATE_SID from CBT_TR_CANDIDATES tr_cs,CBT_TR_CANDIDATE_ASSESSMENTS tr_cas where tr_cs.TESTING=tr_cas.TESTING and tr_cs.CANDIDATE_SID=tr_cas.CANDIDATE and tr_cs.TESTING=@TESTING and substring(tr_cs.ATTR_VALS_REGION,1,2)=@PROVINCE and tr_cas.ASSESSMENT=@ASSESSMENT)) t where t.create_time=(select max(create_time) from CBT_TR_SESSIONS where create_account=t.create_account)) t1 " +
                "inner join VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL v on v.owner=t1.sid where v.ASSESSMENT=@ASSESSMENT";
            // The candidate subquery is inlined as text, so its parameters are bound on this outer
            // command. @TESTING and @ASSESSMENT each appear twice in the SQL but need only one
            // binding each.
            string queryField = @"select SID,APPLY_ASSESSMENT,PAPER,PREPROCESS_RESULT,EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (" + queryField1 + ")";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "TESTING", DbType.String, trTestingSID);
            Database.AddInParameter(command, "ASSESSMENT", DbType.String, trAssessmentSID);
            Database.AddInParameter(command, "PROVINCE", DbType.String, dvProvince);
            using (IDataReader reader = Database.ExecuteReader(command))
            {               
                // Each row is one paper. Both views are read from the same current row, which is
                // why the select lists the preprocess and extract columns together.
                while (reader.Read())
                {
                    string applyAssessmentSID = SQLValue.GetString(reader["APPLY_ASSESSMENT"]);
                    CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS preprocess = CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.ReadFromDataReader(reader);
                    CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT extract = CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.ReadFromDataReader(reader);
                    // Keys are added to both dictionaries at once, so checking only the preprocess
                    // dictionary covers both.
                    if (!applyAssessmentPreprocess.ContainsKey(applyAssessmentSID))
                    {
                        applyAssessmentPreprocess.Add(applyAssessmentSID, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>());
                        applyAssessmentExtract.Add(applyAssessmentSID, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>());
                    }
                    applyAssessmentPreprocess[applyAssessmentSID].Add(preprocess);
                    applyAssessmentExtract[applyAssessmentSID].Add(extract);
                }
                // Key holds the preprocess dictionary and Value the extract dictionary. No
                // matching rows gives two empty dictionaries.
                return new KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>>(applyAssessmentPreprocess, applyAssessmentExtract);
            }            
        }

        /// <summary>
        /// Same grouping as the province method, for the single candidate identified by test code,
        /// at that candidate's newest session.
        /// </summary>
        public KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByCandidateTestCode(string candidateTestCode)
        {
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> applyAssessmentPreprocess = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>();
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> applyAssessmentExtract = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>();
            /*找出当前最近考试的applyassessment*/
            string queryField1 = "select sid from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL where owner=(select sid from CBT_TR_SESSIONS t1 where CREATE_ACCOUNT=" +
                                        "(select candidate_sid from CBT_TR_CANDIDATES where test_code=@test_code)and create_time=" +
                                        "(select max (create_time) from CBT_TR_SESSIONS where CREATE_ACCOUNT=t1.CREATE_ACCOUNT))";
            // The subquery finds the candidate by test_code, then that account's newest session in
            // CBT_TR_SESSIONS, then the final apply assessments owned by it. Both links use =
            // rather than IN, so the test code must match at most one candidate and the newest
            // create_time must belong to one session. Otherwise SQL Server stops with a
            // subquery-returned-more-than-one-value error. An unknown test code gives two empty
            // dictionaries.
            string queryField = @"select SID,APPLY_ASSESSMENT,PAPER,PREPROCESS_RESULT,EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (" + queryField1 + ")";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            // The parameter name is lower case to match the @test_code placeholder in the subquery
            // text.
            Database.AddInParameter(command, "test_code", DbType.String, candidateTestCode);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                while (reader.Read())
                {
                    string applyAssessmentSID = SQLValue.GetString(reader["APPLY_ASSESSMENT"]);
                    CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS preprocess = CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.ReadFromDataReader(reader);
                    CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT extract = CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.ReadFromDataReader(reader);
                    if (!applyAssessmentPreprocess.ContainsKey(applyAssessmentSID))
                    {
                        applyAssessmentPreprocess.Add(applyAssessmentSID, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>());
                        applyAssessmentExtract.Add(applyAssessmentSID, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>());
                    }
                    applyAssessmentPreprocess[applyAssessmentSID].Add(preprocess);
                    applyAssessmentExtract[applyAssessmentSID].Add(extract);
                }
                return new KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>>(applyAssessmentPreprocess, applyAssessmentExtract);
            }
        }

        /// <summary>
        /// Same grouping again for a set of candidates, each taken at their own newest session.
        /// </summary>
        public KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByCandidateSidList(List<string> candidateSidList)
        {
            // The placeholder list carries its own parentheses, e.g. two SIDs give
            // "(@CANDIDATE_SID0,@CANDIDATE_SID1)". An empty list gives "(null)", which matches no
            // candidate and so yields two empty dictionaries.
            string sids = "(" + (candidateSidList.Count == 0 ? "null" : String.Join(",", candidateSidList.Select((x, index) => "@CANDIDATE_SID" + index))) + ")";
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> applyAssessmentPreprocess = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>();
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> applyAssessmentExtract = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>();
            /*找出当前最近考试的applyassessment*/
            string queryField1 = "select sid from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL where owner in (select sid from CBT_TR_SESSIONS t1 where CREATE_ACCOUNT in" +
                "(select candidate_sid from CBT_TR_CANDIDATES where candidate_sid in " + sids + ")" +
                "and create_time=(select max (create_time) from CBT_TR_SESSIONS where CREATE_ACCOUNT=t1.CREATE_ACCOUNT))";
            // IN replaces the = of the test-code version, so several candidates and tied newest
            // sessions are all accepted. The newest session is still taken across all of
            // CBT_TR_SESSIONS, with no testing filter.
            string queryField = @"select SID,APPLY_ASSESSMENT,PAPER,PREPROCESS_RESULT,EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT from CBT_TR_APPLY_ASSESSMENT_PAPERS where APPLY_ASSESSMENT in (" + queryField1 + ")";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            // Only the candidate placeholders appear in this SQL, so no @TESTING or other
            // parameter is bound.
            for (int index = 0; index < candidateSidList.Count; index++)
            {
                Database.AddInParameter(command, "CANDIDATE_SID" + index, DbType.String, candidateSidList[index]);
            }
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                // Grouping works as in the province method: one entry per apply assessment, and
                // parallel lists in row order.
                while (reader.Read())
                {
                    string applyAssessmentSID = SQLValue.GetString(reader["APPLY_ASSESSMENT"]);
                    CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS preprocess = CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.ReadFromDataReader(reader);
                    CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT extract = CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.ReadFromDataReader(reader);
                    if (!applyAssessmentPreprocess.ContainsKey(applyAssessmentSID))
                    {
                        applyAssessmentPreprocess.Add(applyAssessmentSID, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>());
                        applyAssessmentExtract.Add(applyAssessmentSID, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>());
                    }
                    applyAssessmentPreprocess[applyAssessmentSID].Add(preprocess);
                    applyAssessmentExtract[applyAssessmentSID].Add(extract);
                }
                return new KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>>(applyAssessmentPreprocess, applyAssessmentExtract);
            }
        }

        #region 出题规则-人员试卷生成专用

        /// <summary>
        /// Stores the UI section sheet setting text on the paper row whose SID is aap. Returns the
        /// affected-row count, which is 0 for an unknown SID.
        /// </summary>
        public int UpdateAAPUISectionSheetSettingByAAP(string aap, string uiSectionSheetSetting)
        {
            string queryField = @"update CBT_TR_APPLY_ASSESSMENT_PAPERS set ST_UISECTIONSHEET=@ST_UISECTIONSHEET where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, aap);
            Database.AddInParameter(command, "ST_UISECTIONSHEET", DbType.String, uiSectionSheetSetting);
            return Database.ExecuteNonQuery(command);
        }

        /// <summary>
        /// Returns the stored setting as a string, or null when the column is NULL and also when no
        /// row has that SID, so the result alone cannot tell those two cases apart.
        /// </summary>
        public string LoadAAPUISectionSheetSettingByAAP(string aap)
        {
            string queryField = @"select ST_UISECTIONSHEET from CBT_TR_APPLY_ASSESSMENT_PAPERS where SID=@SID";
            DbCommand command = GetSqlStringCommand(Database, queryField);
            Database.AddInParameter(command, "SID", DbType.String, aap);
            using (IDataReader reader = Database.ExecuteReader(command))
            {
                if (reader.Read())
                {
                    object uiSectionSheetSetting = reader["ST_UISECTIONSHEET"];
                    // DBNull is checked first because Convert.ToString turns DBNull.Value into an
                    // empty string rather than null.
                    if (uiSectionSheetSetting is DBNull) return null;
                    return Convert.ToString(uiSectionSheetSetting);
                }
                return null;
            }
        }

        #endregion
    }
}

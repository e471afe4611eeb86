/*
 * Stores and reads per-candidate, per-paper marking results in the SQLite table
 * WELSAVIO_CBM_MK_CAND_PAPE_RSLS. Almost every method builds one SQL text and adds named
 * parameters with Database.AddInParameter inside a callback. It then hands both to an
 * EntLibSQLiteDAO helper, which runs the statement and returns a row count, a scalar or an open
 * reader. Rows are picked mostly by TESTING, combined with candidate, assessment, paper or
 * province values. Export readers and the import and bulk-insert methods all use the table name
 * and the field list from TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields(). Only the
 * topic-number update opens its own TransactionScope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;

using TelleRio.SubSystem.CBT.DAL;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;

using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Holds no state of its own besides the insert text, so connections and command execution all
    /// come from the EntLibSQLiteDAO base.
    /// </summary>
    public class EntLibSQLiteNCRECBMMKCandidatePaperResultDAO : EntLibSQLiteDAO, INCRECBMMKCandidatePaperResultDAO
    {
        /// <summary>
        /// Names 18 columns with one @-placeholder each, and InsertMarkingCandidatePaperResult adds
        /// a parameter of the same name for every placeholder. Adding or renaming a column here
        /// therefore means changing that method too.
        /// </summary>
        private const string COMMAND_TEXT_INSERT = "insert into WELSAVIO_CBM_MK_CAND_PAPE_RSLS(SID,CANDIDATE,TESTING,ASSESSMENT,PAPER,TOPICNO,DLCS,JSSJ,EMFS,ASSESSMENT_CODE,PROVINCE_CODE,CBT_TR_SESSION_SID,CBT_TR_AA_SID,CBT_TR_AAP_SID,CBT_TR_PAPER_SID,CBT_TR_ASSESSMENT_SID,CBT_TR_TESTING_SID,CBT_TR_EXAM_SID) values(@SID,@CANDIDATE,@TESTING,@ASSESSMENT,@PAPER,@TOPICNO,@DLCS,@JSSJ,@EMFS,@ASSESSMENT_CODE,@PROVINCE_CODE,@CBT_TR_SESSION_SID,@CBT_TR_AA_SID,@CBT_TR_AAP_SID,@CBT_TR_PAPER_SID,@CBT_TR_ASSESSMENT_SID,@CBT_TR_TESTING_SID,@CBT_TR_EXAM_SID)";

        /// <summary>
        /// Hands the connection string to the base, which supplies Database and the Execute helpers
        /// used by every method below.
        /// </summary>
        public EntLibSQLiteNCRECBMMKCandidatePaperResultDAO(string connectionString) : base(connectionString) { }

        #region 备份与还原

        /// <summary>
        /// Returns the reader open and unread, so the caller iterates and disposes it. Because of
        /// select *, every column of the matching rows comes back in table order.
        /// </summary>
        public IDataReader ExportCandidatePaperResult(string testing)
        {
            string sqlText = "select * from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where  TESTING=@TESTING ";

            return ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            });
        }

        public IDataReader ExportCandidatePaperResultByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Only TESTING is bound. The candidate values are turned into list text by
            // SQLHelper.FormatParamsToString and spliced between the IN parentheses, and the
            // sequence is used as passed.
            string sqlText = "select * from WELSAVIO_CBM_MK_CAND_PAPE_RSLS  where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidates) +
                             ") and TESTING=@TESTING";

            return ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            });
        }


        /// <summary>
        /// Returns the count from ImportRecordsForEach, which is given the reader, the literal
        /// table name and the field list. That table name must match the one in the SQL texts of
        /// this class.
        /// </summary>
        public int ImportCandidatePaperResult(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_CAND_PAPE_RSLS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }

        #endregion

        #region 插入
        /// <summary>
        /// Returns the affected-row count that ExecuteNonQueryBySql reports for the single insert.
        /// </summary>
        public int InsertMarkingCandidatePaperResult(WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity)
        {
            string sqlText = COMMAND_TEXT_INSERT;
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "SID", System.Data.DbType.String, entity.SID);
                Database.AddInParameter(command, "CANDIDATE", System.Data.DbType.String, entity.CANDIDATE);
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, entity.TESTING);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, entity.ASSESSMENT);
                Database.AddInParameter(command, "PAPER", System.Data.DbType.String, entity.PAPER);
                Database.AddInParameter(command, "TOPICNO", System.Data.DbType.String, entity.TOPICNO);
                // DLCS and EMFS pass through SQLValue.FromInt and SQLValue.FromSingle before
                // binding. The other values, including the JSSJ DateTime, are bound exactly as the
                // entity holds them.
                Database.AddInParameter(command, "DLCS", System.Data.DbType.Int32, SQLValue.FromInt(entity.DLCS));
                Database.AddInParameter(command, "JSSJ", System.Data.DbType.DateTime, entity.JSSJ);
                Database.AddInParameter(command, "EMFS", System.Data.DbType.Single, SQLValue.FromSingle(entity.EMFS));
                Database.AddInParameter(command, "ASSESSMENT_CODE", System.Data.DbType.String, entity.ASSESSMENT_CODE);
                Database.AddInParameter(command, "PROVINCE_CODE", System.Data.DbType.String, entity.PROVINCE_CODE);

                // The seven CBT_TR_*_SID values are bound as strings with DbType taken from the
                // System.Data using, the same type as the System.Data.DbType.String used above.
                Database.AddInParameter(command, "CBT_TR_SESSION_SID", DbType.String, entity.CBT_TR_SESSION_SID);
                Database.AddInParameter(command, "CBT_TR_AA_SID", DbType.String, entity.CBT_TR_AA_SID);
                Database.AddInParameter(command, "CBT_TR_AAP_SID", DbType.String, entity.CBT_TR_AAP_SID);
                Database.AddInParameter(command, "CBT_TR_PAPER_SID", DbType.String, entity.CBT_TR_PAPER_SID);
                Database.AddInParameter(command, "CBT_TR_ASSESSMENT_SID", DbType.String, entity.CBT_TR_ASSESSMENT_SID);
                Database.AddInParameter(command, "CBT_TR_TESTING_SID", DbType.String, entity.CBT_TR_TESTING_SID);
                Database.AddInParameter(command, "CBT_TR_EXAM_SID", DbType.String, entity.CBT_TR_EXAM_SID);
            }, null);
        }

        /// <summary>
        /// Gives the whole list to ImportRecordsForBatch with the same table and fields instead of
        /// running COMMAND_TEXT_INSERT once per entity.
        /// </summary>
        public int InsertMarkingCandidatePaperResult(IList<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entityList)
        {
            return ImportRecordsForBatch(entityList, "WELSAVIO_CBM_MK_CAND_PAPE_RSLS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }
        #endregion

        /// <summary>
        /// Sets TOPICNO for each pair, with Key as the row SID and Value as the new topic number,
        /// and returns the summed row count. For example, pairs ("a","3") and ("b","5") where both
        /// SIDs exist return 2. An empty sequence returns 0 and changes nothing.
        /// </summary>
        public int UpdateMKCPRTopicNosWithTrans(IEnumerable<KeyValuePair<string, string>> mkcprSID_topicNo_coll)
        {
            string sqlText = "update WELSAVIO_CBM_MK_CAND_PAPE_RSLS set TOPICNO=@TOPICNO where SID=@SID";
            // One command object is built once and reused for every pair, and the outer using
            // disposes it after the scope.
            using (DbCommand dbCommand = GetSqlStringCommand(Database, sqlText))
            {
                int rowAffected = 0;
                // All updates share one TransactionScope. If an ExecuteNonQuery throws, the scope
                // is disposed without Complete and none of the updates are committed.
                using (TransactionScope scope = TransactionScopeFactory.MakeDefault())
                {
                    foreach (KeyValuePair<string, string> kvp in mkcprSID_topicNo_coll)
                    {
                        // Clearing is needed because the command is reused. Without it, the second
                        // pair would add a second SID and TOPICNO parameter to the same command.
                        dbCommand.Parameters.Clear();
                        Database.AddInParameter(dbCommand, "SID", System.Data.DbType.String, kvp.Key);
                        Database.AddInParameter(dbCommand, "TOPICNO", System.Data.DbType.String, kvp.Value);

                        // Each pair's count is added on, so an SID with no matching row adds 0
                        // rather than failing.
                        rowAffected += Database.ExecuteNonQuery(dbCommand);
                    }

                    // Complete runs only after the whole loop succeeds, and returning inside the
                    // using still disposes the scope, which then commits. Duplicate SIDs are
                    // updated in sequence order, so the last value given for an SID is the one
                    // kept.
                    scope.Complete();
                    return rowAffected;
                }
            }
        }

        #region 删除
        /// <summary>
        /// Removes every result row of one testing, across all candidates, assessments and
        /// provinces, and returns the number deleted.
        /// </summary>
        public int DeleteMarkingCandidatePaperResultsByTesting(string testing)
        {
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            }, null);
        }

        public int DeleteMarkingCandidatePaperResultsByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is inserted as raw SQL between the IN parentheses, so it must already
            // be a valid value list or subquery. Only TESTING is bound.
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + ")";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            }, null);
        }

        /// <summary>
        /// Matches on the ASSESSMENT column, the same key the count and load methods filter on.
        /// </summary>
        public int DeleteMarkingCandidatePaperResultsByAssessment(string testing, string assessment)
        {
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessment);
            }, null);
        }

        public int DeleteMarkingCandidatePaperResultsByAsseAndProvCode(string testing, string assessment, string provinceCode)
        {
            // All three of testing, assessment and province code must match, so this deletes the
            // narrowest set among the assessment-based deletes.
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PROVINCE_CODE=@PROVINCE_CODE";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessment);
                Database.AddInParameter(command, "PROVINCE_CODE", System.Data.DbType.String, provinceCode);
            }, null);
        }

        /// <summary>
        /// 清除指定省的阅卷记录
        /// </summary>
        public int DeleteMarkingCandidatePaperResultsByProvCode(string testing, string provinceCode)
        {
            // Keeps the testing filter but ignores assessment, so one province's rows go for every
            // assessment of that testing.
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and PROVINCE_CODE=@PROVINCE_CODE";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(command, "PROVINCE_CODE", System.Data.DbType.String, provinceCode);
            }, null);
        }

        /// <summary>
        /// 删除指定省的指定科目下的阅卷记录
        /// </summary>
        public int DeleteMarkingCandidatePaperResultsByAsseCodeAndProvCode(string testing, string assessmentCode, string provinceCode)
        {
            // Filters on ASSESSMENT_CODE, a separate column from the ASSESSMENT value the other
            // deletes compare, so callers must pass the code rather than the assessment key.
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT_CODE=@ASSESSMENT_CODE and PROVINCE_CODE=@PROVINCE_CODE";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT_CODE", System.Data.DbType.String, assessmentCode);
                Database.AddInParameter(command, "PROVINCE_CODE", System.Data.DbType.String, provinceCode);
            }, null);
        }
        #endregion

        #region 读取
        public int LoadMarkingCandidatePaperResultCountByTesting(string testing)
        {
            string sqlText = "select count(*) from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING";
            // count(*) yields one value, 0 when nothing matches, and SQLValue.GetInt turns that
            // scalar into the int returned.
            return (SQLValue.GetInt(ExecuteScalarBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            })));
        }

        public int LoadMarkingCandidatePaperResultCountByAssessment(string testing, string assessment)
        {
            string sqlText = "select count(*) from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            // Same scalar path as the count above, narrowed to one assessment.
            return SQLValue.GetInt(ExecuteScalarBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessment);
            }));
        }

        /// <summary>
        /// Returns the EMFS of the first row the query yields; any further matching rows are not
        /// read.
        /// </summary>
        public float LoadMarkingCandidatePaperResultEmfsByPath(string candidate, string testing, string assessment, string paper)
        {
            string sqlText = "select EMFS from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE=@CANDIDATE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PAPER=@PAPER";

            // The using disposes the reader on whichever return is taken.
            using (IDataReader dr = ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "CANDIDATE", System.Data.DbType.String, candidate);
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessment);
                Database.AddInParameter(command, "PAPER", System.Data.DbType.String, paper);
            }))
            {
                if (dr.Read())
                {
                    object obj_emfs = dr["EMFS"];
                    // Both a NULL EMFS and a missing row give 0f, so a caller cannot tell them
                    // from a stored 0. For example, no row for candidate c1 on paper p1 returns
                    // 0f, the same as a row whose EMFS is 0.
                    return obj_emfs == DBNull.Value ? 0f : Convert.ToSingle(obj_emfs);
                }
                return 0f;
            }
        }

        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMarkingCandidatePaperResults(string testing, string assessment, string provinceCode)
        {
            string sqlText = "select * from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where PROVINCE_CODE=@PROVINCE_CODE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";

            // Wraps the open reader in EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader
            // and returns it unread. Consuming and disposing the wrapper fall to the caller.
            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "PROVINCE_CODE", DbType.String, provinceCode);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
            }));
        }

        /// <summary>
        /// The parameters are named as SIDs but are compared directly with the CANDIDATE,
        /// ASSESSMENT and TESTING columns.
        /// </summary>
        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            string sqlText = "select * from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "CANDIDATE", System.Data.DbType.String, candidateSID);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessmentSID);
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSID);
            }));
        }

        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSIDs(IEnumerable<string> candidateSIDs,
            string assessmentSID, string testingSID)
        {
            // Count() enumerates the sequence here and FormatParamsToString enumerates it again,
            // so a deferred sequence is evaluated twice. An empty sequence skips the query and
            // returns a wrapper built over null instead of a reader.
            if (candidateSIDs.Count() == 0)
            {
                return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(null);
            }
            string sqlText = "select * from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) +
                             ") and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessmentSID);
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSID);
            }));
        }

        /// <summary>
        /// Same as the overload above without the ASSESSMENT filter, so it returns the listed
        /// candidates' rows for every assessment of the testing.
        /// </summary>
        public NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSIDs(IEnumerable<string> candidateSIDs,
            string testingSID)
        {
            if (candidateSIDs.Count() == 0)
            {
                return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(null);
            }
            string sqlText = "select * from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) +
                             ") and TESTING=@TESTING";

            return new EntLibNCRECBMMarkingCandidatePaperResultEntityDataReader(ExecuteReaderBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSID);
            }));
        }
        #endregion

        public int DeleteMarkingCandidatePaperResultsByCandidateTestCode(string testCode)
        {
            // The candidate is looked up in CBT_TR_CANDS from the same database by test_code, with
            // no TESTING filter, so rows of all testings go. As an = comparison with a subquery,
            // SQLite uses only the first candidate_sid returned. If no candidate has the code, the
            // comparison is NULL and nothing is deleted.
            string sqlText =
                "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where candidate=(select candidate_sid from CBT_TR_CANDS where test_code=@test_code)";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            
            {
                Database.AddInParameter(command, "test_code", System.Data.DbType.String, testCode);
            }, null);
        }

        public int DeleteMKCandidatePaperResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Deletes exactly the row set that LoadMKCandidatePaperResultCountByCandidateSID
            // counts and LoadMKCandidatePaperResultsByCandidateSID reads.
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "CANDIDATE", System.Data.DbType.String, candidateSID);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessmentSID);
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSID);
            }, null);
        }

        public int DeleteMKCandidatePaperResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // Builds the IN list with FormatParamsToString like the load overloads, but has no
            // empty-sequence branch, so the statement is sent for whatever sequence is passed.
            string sqlText = "delete from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) +
                             ") and TESTING=@TESTING";
            return ExecuteNonQueryBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSID);
            }, null);
        }

        public int LoadMKCandidatePaperResultCountByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Uses the same three-column filter as the single-candidate delete and load, returning
            // its size through SQLValue.GetInt.
            string sqlText = "select count(*) from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return SQLValue.GetInt(ExecuteScalarBySql(sqlText, (command) =>
            {
                Database.AddInParameter(command, "CANDIDATE", System.Data.DbType.String, candidateSID);
                Database.AddInParameter(command, "ASSESSMENT", System.Data.DbType.String, assessmentSID);
                Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testingSID);
            }));
        }

        public Dictionary<string, string> LoadMKCPRCandidatePaperMappingByAll()
        {
            // Reads CANDIDATE and PAPER from every row of the table, with no testing filter.
            string sqlText = "select CANDIDATE,PAPER from WELSAVIO_CBM_MK_CAND_PAPE_RSLS";

            using (IDataReader dr = ExecuteReaderBySql(sqlText, null))
            {
                Dictionary<string, string> hsh = new Dictionary<string, string>();

                while (dr.Read())
                {
                    string candSID = SQLValue.GetString(dr["CANDIDATE"]);
                    string paper = SQLValue.GetString(dr["PAPER"]);
                    // Indexer assignment overwrites instead of throwing on a duplicate key, so a
                    // candidate with several rows keeps the paper of the last row read. For
                    // example, rows (c1,p1) then (c1,p2) leave c1 mapped to p2.
                    hsh[candSID] = paper;
                }

                return hsh;
            }
        }

        public int ImportCandidatePaperResultForBatch(IDataReader dataReader)
        {
            // Takes a reader like ImportCandidatePaperResult but goes through
            // ImportRecordsForBatch, the helper the list insert also uses.
            return ImportRecordsForBatch(dataReader, "WELSAVIO_CBM_MK_CAND_PAPE_RSLS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }

        public int InsertMarkingCandidatePaperResultsWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entityList)
        {
            // Identical to the list overload of InsertMarkingCandidatePaperResult except that it
            // calls ImportRecordsForBatchWithoutTrans, with the same table name and field list.
            return ImportRecordsForBatchWithoutTrans(entityList, "WELSAVIO_CBM_MK_CAND_PAPE_RSLS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_PAPER_RESULTS.GetFields());
        }
    }
}

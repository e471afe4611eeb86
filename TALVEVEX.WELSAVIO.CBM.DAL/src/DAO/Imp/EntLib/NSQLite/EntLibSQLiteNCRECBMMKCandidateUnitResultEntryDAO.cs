/*
 * Reads, writes and deletes candidate unit-result entry rows in an SQLite marking database, plus a
 * view over those rows. Most queries filter entries indirectly by walking a chain: each entry's
 * CANDIDATE_UNIT_RESULT points at a unit-result SID, whose CANDIDATE_PAPER_RESULT points at a
 * paper-result SID, which carries the testing, candidate, assessment and province columns.
 * Single-value filters bind fixed named parameters. Candidate lists build one placeholder per
 * value with FormatParameterNames and bind them with AddInListParameters under the same prefix.
 * Imports and batch inserts delegate to base-class helpers, passing the table name and the field
 * list from TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// [阅卷系统]考生单元作答结果数据访问接口实体框架SQLite实现类
    /// </summary>
    public class EntLibSQLiteNCRECBMMKCandidateUnitResultEntryDAO : EntLibSQLiteDAO, INCRECBMMKCandidateUnitResultEntryDAO
    {

        /// <summary>
        /// Insert statement for one entry row: nine columns, each filled from an @-prefixed
        /// placeholder. Every placeholder must get a parameter added with the same name, without
        /// the @, as the single-entity insert below does.
        /// </summary>
        private const string COMMAND_TEXT_INSERT = @"insert into WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS(SID,CANDIDATE_UNIT_RESULT,PAGE_RESPONSE,ITEM,SUBITEM,INTERACTION,ANSWER_CONTENT,ANSWER_DISPLAY,ANSWER_PARAMETERS) values(@SID,@CANDIDATE_UNIT_RESULT,@PAGE_RESPONSE,@ITEM,@SUBITEM,@INTERACTION,@ANSWER_CONTENT,@ANSWER_DISPLAY,@ANSWER_PARAMETERS)";

        /// <summary>
        /// Passes the connection string straight to the SQLite base class, which supplies the
        /// Database object and the Execute and Import helpers used throughout.
        /// </summary>
        public EntLibSQLiteNCRECBMMKCandidateUnitResultEntryDAO(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// Normalises an optional sequence into a concrete list, so callers can read Count and
        /// index it. A null input becomes an empty list rather than throwing.
        /// </summary>
        private static List<string> ToValueList(IEnumerable<string> values)
        {
            return values == null ? new List<string>() : values.ToList();
        }

        private static string FormatParameterNames(string prefix, int count)
        {
            return string.Join(",", Enumerable.Range(0, count).Select(i => "@" + prefix + i).ToArray());
        }

        /// <summary>
        /// Binds values[i] to the parameter named prefix+i, for example "CANDIDATE0". This pairs
        /// each value with the placeholder at the same index from FormatParameterNames, so both
        /// must use the same prefix and list.
        /// </summary>
        private void AddInListParameters(DbCommand command, string prefix, IList<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                Database.AddInParameter(command, prefix + i, DbType.String, values[i]);
            }
        }

        #region INCRECBMMKCandidateUnitResultEntryDAO 成员

       /// <summary>
       /// Imports entry rows from a reader through the base ForEach helper, using this table's name
       /// and field list.
       /// </summary>
       public int ImportMarkingCandidateUnitResultEntrys(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader,
                "WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }

        /// <summary>
        /// Returns a raw reader over every entry whose unit result belongs to a paper result of the
        /// given testing, resolved through two nested IN subqueries.
        /// </summary>
        public System.Data.IDataReader ExportMarkingCandidateUnitResultEntrysByTesting(string testing)
        {
            string sql = @"select * from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING))";
                       return ExecuteReaderBySql(sql,
                command => Database.AddInParameter(command,
                   "TESTING", DbType.String, testing));
        }

       /// <summary>
       /// Same three-level lookup as the testing export, but the paper results must also belong to
       /// one of the listed candidates.
       /// </summary>
       public System.Data.IDataReader ExportMarkingCandidateUnitResultEntrysByCandidates(string testing,
            IEnumerable<string> candidates)
        {
            // Materialises the candidates once, so the placeholder count in the SQL and the
            // parameters bound in the callback come from the same list.
            List<string> candidateList = ToValueList(candidates);
            string sql = @"select * from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE in (" +
             FormatParameterNames("CANDIDATE", candidateList.Count) + ") and TESTING=@TESTING))";
            return ExecuteReaderBySql(sql,
                command =>
                {
                    AddInListParameters(command, "CANDIDATE", candidateList);
                    Database.AddInParameter(command,
                        "TESTING", DbType.String, testing);
                });
        }

        /// <summary>
        /// Inserts one entity. The callback adds a String parameter for each of the nine
        /// placeholders in COMMAND_TEXT_INSERT, and the helper's integer result is returned.
        /// </summary>
        public int InsertMarkingCandidateUnitResultEntry(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity)
        {
            const string sql = COMMAND_TEXT_INSERT;
            return ExecuteNonQueryBySql(sql, command =>
            {
                Database.AddInParameter(command,
                   "SID", DbType.String, entity.SID);
                Database.AddInParameter(command,
                   "CANDIDATE_UNIT_RESULT", DbType.String, entity.CANDIDATE_UNIT_RESULT);
                Database.AddInParameter(command,
                   "PAGE_RESPONSE", DbType.String, entity.PAGE_RESPONSE);
                Database.AddInParameter(command,
                   "ITEM", DbType.String, entity.ITEM);
                Database.AddInParameter(command,
                   "SUBITEM", DbType.String, entity.SUBITEM);
                Database.AddInParameter(command,
                   "INTERACTION", DbType.String, entity.INTERACTION);
                Database.AddInParameter(command,
                   "ANSWER_CONTENT", DbType.String, entity.ANSWER_CONTENT);
                Database.AddInParameter(command,
                   "ANSWER_DISPLAY", DbType.String, entity.ANSWER_DISPLAY);
                Database.AddInParameter(command,
                   "ANSWER_PARAMETERS", DbType.String, entity.ANSWER_PARAMETERS);
            });
        }

      /// <summary>
      /// Batch insert of a list of entities through the base ForBatch helper, with the same table
      /// name and field list as the reader-based imports.
      /// </summary>
      public int InsertMarkingCandidateUnitResultEntry(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entityList)
        {
            return ImportRecordsForBatch(entityList,
                "WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }
        /// <summary>
        /// Same arguments as the list insert above, but routed to the base WithoutTrans batch
        /// helper.
        /// </summary>
        public int InsertMarkingCandidateUnitResultEntriesWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entityList)
        {
            return ImportRecordsForBatchWithoutTrans(entityList,
                "WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());

            
        }

      /// <summary>
      /// Deletes every entry under any paper result of the testing, using the same subquery chain
      /// as the export by testing.
      /// </summary>
      public int DeleteMarkingCandidateUnitResultEntriesByTesting(string testing)
        {
            const string sql = @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING))";
            return ExecuteNonQueryBySql(sql,
                command => Database.AddInParameter(command,
                   "TESTING", DbType.String, testing));

        }

      /// <summary>
      /// Unlike the list-based methods, candidateQuery is spliced verbatim into "CANDIDATE in
      /// (...)" as SQL text. The caller must therefore pass a complete fragment, such as a subquery
      /// or a literal list. Only TESTING is bound as a parameter here.
      /// </summary>
      public int DeleteMarkingCandidateUnitResultEntriesByCandidateQuery(string testing, string candidateQuery)
        {
            string sql = @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and CANDIDATE in (" +candidateQuery + ")))";
            return ExecuteNonQueryBySql(sql,
                command => Database.AddInParameter(command,
                   "TESTING", DbType.String, testing));

        }

      /// <summary>
      /// Deletes entries whose paper result matches both the testing and the assessment SID.
      /// </summary>
      public int DeleteMarkingCandidateUnitResultEntriesByAssessment(string testing, string assessment)
        {
            const string sql = @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT))";
            return ExecuteNonQueryBySql(sql,
                command =>
                {
                    Database.AddInParameter(command,
                        "TESTING", DbType.String, testing);
                    Database.AddInParameter(command,
                        "ASSESSMENT", DbType.String, assessment);
                });
        }

       /// <summary>
       /// Narrows the assessment delete further by PROVINCE_CODE. All three conditions must hold on
       /// the paper-result row.
       /// </summary>
       public int DeleteMarkingCandidateUnitResultEntriesByAsseAndProvCode(string testing, string assessment,
            string provinceCode)
        {
            const string sql = @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PROVINCE_CODE=@PROVINCE_CODE))";
            return ExecuteNonQueryBySql(sql,
                command =>
                {
                    Database.AddInParameter(command,
                        "TESTING", DbType.String, testing);
                    Database.AddInParameter(command,
                        "ASSESSMENT", DbType.String, assessment);
                    Database.AddInParameter(command,
                        "PROVINCE_CODE", DbType.String, provinceCode);
                });
        }

      /// <summary>
      /// Deletes by testing and province only, ignoring the assessment.
      /// </summary>
      public int DeleteMarkingCandidateUnitResultEntriesByProvCode(string testing, string provinceCode)
        {
            const string sql = @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and PROVINCE_CODE=@PROVINCE_CODE))";
            return ExecuteNonQueryBySql(sql,
                command =>
                {
                    Database.AddInParameter(command,
                        "TESTING", DbType.String, testing);
                    Database.AddInParameter(command,
                        "PROVINCE_CODE", DbType.String, provinceCode);
                });
        }

      /// <summary>
      /// Matches on the ASSESSMENT_CODE column rather than ASSESSMENT, so it expects an assessment
      /// code, not an SID.
      /// </summary>
      public int DeleteMarkingCandidateUnitResultEntriesByAsseCodeAndProvCode(string testing, string assessmentCode,
            string provinceCode)
        {
            const string sql = @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING and ASSESSMENT_CODE=@ASSESSMENT_CODE and PROVINCE_CODE=@PROVINCE_CODE))";
            return ExecuteNonQueryBySql(sql,
                command =>
                {
                    Database.AddInParameter(command,
                        "TESTING", DbType.String, testing);
                    Database.AddInParameter(command,
                        "ASSESSMENT_CODE", DbType.String, assessmentCode);
                    Database.AddInParameter(command,
                        "PROVINCE_CODE", DbType.String, provinceCode);
                });
        }

       /// <summary>
       /// Reads the view, not the base table, filtered by province, testing and assessment. The raw
       /// reader is wrapped in the view-entity reader type callers receive.
       /// </summary>
       public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMarkingCandidateUnitResultEntries(string testingSID, string assessmentSID, string province)
        {
            const string sql =
                @"select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where PROVINCE_CODE=@PROVINCE_CODE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT ";
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql,
                  command =>
                  {
                      Database.AddInParameter(command,
                          "PROVINCE_CODE", DbType.String, province);
                      Database.AddInParameter(command,
                          "TESTING", DbType.String, testingSID);
                      Database.AddInParameter(command,
                          "ASSESSMENT", DbType.String, assessmentSID);
                  }));
        }

        /// <summary>
        /// Same view query as the three-argument overload, plus a MARK_MODE filter bound as Int32
        /// rather than String.
        /// </summary>
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMarkingCandidateUnitResultEntries(string testingSID, string assessmentSID, string province, int markMode)
        {
            const string sql =
                @"select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where PROVINCE_CODE=@PROVINCE_CODE and TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and MARK_MODE=@MARK_MODE";
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql,
                  command =>
                  {
                      Database.AddInParameter(command,
                          "PROVINCE_CODE", DbType.String, province);
                      Database.AddInParameter(command,
                          "TESTING", DbType.String, testingSID);
                      Database.AddInParameter(command,
                          "ASSESSMENT", DbType.String, assessmentSID);
                      Database.AddInParameter(command,
                          "MARK_MODE", DbType.Int32, markMode);
                  }
                  ));

        }

        #region


        /// <summary>
        /// 根据考生准考证号删除考生分项
        /// </summary>
     public int DeleteMarkingCandidateUnitResultEntriesByCandidateTestCode(string testCode)
     {
         // Adds a fourth level to the chain: the candidate is looked up from CBT_TR_CANDS by
         // test_code. It is compared with "=", so the inner subquery is used as a single value. No
         // testing or assessment filter applies, so every matching candidate's entries are
         // removed.
         const string sql =
             @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE=(select candidate_sid from CBT_TR_CANDS where test_code=@test_code)))";
   
         return ExecuteNonQueryBySql(sql,
             command =>
             {
                 // The parameter name is lowercase to match the @test_code placeholder in this
                 // statement.
                 Database.AddInParameter(command, "test_code", DbType.String, testCode);
             });
     }

     /// <summary>
     /// Deletes the entries of one candidate within one assessment and one testing, all bound as
     /// parameters.
     /// </summary>
     public int DeleteMKCandidateUnitResultEntriesByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
     {
         const string sql =
             @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING))";

         return ExecuteNonQueryBySql(sql,
             command =>
             {
                 Database.AddInParameter(command, "CANDIDATE", DbType.String, candidateSID);
                 Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
                 Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
             });
     }


     public int DeleteMKCandidateUnitResultEntriesByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
     {
         // A null sequence becomes an empty list here. The placeholder list is then empty and no
         // CANDIDATE parameters are added.
         List<string> candidateList = ToValueList(candidateSIDs);
         string sql =
             @"delete from WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE in (" +
             FormatParameterNames("CANDIDATE", candidateList.Count) + ") and TESTING=@TESTING))";

         // Candidate parameters CANDIDATE0..n-1 are bound first, then TESTING. The names match the
         // placeholders built just above.
         return ExecuteNonQueryBySql(sql,
             command =>
             {
                 AddInListParameters(command, "CANDIDATE", candidateList);
                 Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
             });

         
     }
     /// <summary>
     /// View query for a single candidate, filtered by assessment and testing. It mirrors the
     /// single-candidate delete above.
     /// </summary>
     public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
     {
         const string sql =
             @"select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING ";
         return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql,
               command =>
               {
                   Database.AddInParameter(command,
                       "CANDIDATE", DbType.String, candidateSID);
                   Database.AddInParameter(command,
                       "ASSESSMENT", DbType.String, assessmentSID);
                   Database.AddInParameter(command,
                       "TESTING", DbType.String, testingSID);
               }));
     }

     public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
     {
         // An empty candidate sequence returns a reader wrapping null without running any SQL, so
         // callers always get a reader object back. The sequence is enumerated here and again by
         // ToList below.
         if (candidateSIDs.Count() == 0)
         {
             return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(null);
         }
         // Copied to a list so the placeholder count and the bound values come from one
         // enumeration.
         List<string> candidateList = candidateSIDs.ToList();
         string sql =
             @"select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE in (" +
             FormatParameterNames("CANDIDATE", candidateList.Count) + ") and TESTING=@TESTING ";
         return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql,
               command =>
               {
                   AddInListParameters(command, "CANDIDATE", candidateList);
                   Database.AddInParameter(command,
                       "TESTING", DbType.String, testingSID);
               }));
     }

     #endregion

        #endregion

        /// <summary>
        /// Reader-based import like the per-record one above, but through the base ForBatch helper.
        /// </summary>
        public int ImportMarkingCandidateUnitResultEntrysForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader,
                "WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULT_ENTRIES.GetFields());
        }

        /// <summary>
        /// Overload that adds an assessment filter. Because it goes through ToValueList, both a
        /// null and an empty candidate sequence take the short-circuit below.
        /// </summary>
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID)
        {
            var values = ToValueList(candidateSIDs);
            if (values.Count == 0)
            {
                // Returns the same empty-result reader wrapper as the two-argument overload,
                // without querying.
                return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(null);
            }
            // For two candidates the WHERE clause reads "CANDIDATE in (@CANDIDATE0,@CANDIDATE1)
            // and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING".
            string sql = "select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE in (" + FormatParameterNames("CANDIDATE", values.Count) + ") and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql, command =>
            {
                AddInListParameters(command, "CANDIDATE", values);
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessmentSID);
                Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
            }));
        }

        /// <summary>
        /// Reads view rows belonging to one paper result, filtering directly on the view's
        /// CANDIDATE_PAPER_RESULT column instead of walking the chain.
        /// </summary>
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCPRSID(string mkCandidatePaperResultSID)
        {
            string sql = "select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_PAPER_RESULT=@CANDIDATE_PAPER_RESULT";
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql, command =>
                Database.AddInParameter(command, "CANDIDATE_PAPER_RESULT", DbType.String, mkCandidatePaperResultSID)));
        }

        /// <summary>
        /// Reads view rows belonging to one unit result, keyed on the CANDIDATE_UNIT_RESULT column.
        /// </summary>
        public ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCURSID(string mkCandidateUnitResultSID)
        {
            string sql = "select * from VIEW_WELSAVIO_CBM_MK_CAND_UNIT_RSL_ENTS where CANDIDATE_UNIT_RESULT=@CANDIDATE_UNIT_RESULT";
            return new EntLibViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReader(ExecuteReaderBySql(sql, command =>
                Database.AddInParameter(command, "CANDIDATE_UNIT_RESULT", DbType.String, mkCandidateUnitResultSID)));
        }
    }
}

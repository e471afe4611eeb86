/*
 * Stores and reads candidates' per-unit marking results in the SQLite table
 * WELSAVIO_CBM_MK_CAND_UNIT_RSLS, building on the EntLibSQLiteDAO helpers. Each row points to a
 * paper-result row in WELSAVIO_CBM_MK_CAND_PAPE_RSLS through CANDIDATE_PAPER_RESULT. Every filter
 * by testing, assessment, province or candidate reaches the parent rows through a subquery or join
 * on that column. Writes pass SQL text and a callback that binds named parameters to
 * ExecuteNonQueryBySql or ExecuteReaderBySql. Bulk paths hand a table name and the field list from
 * TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields() to the base import routines. Reads
 * return a plain IDataReader for export, or one wrapped in
 * EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader for the Load methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TALVEVEX.WELSAVIO.CBM.DAL.Struct;
namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// SQLite implementation of INCRECBMMKCandidateUnitResultDAO. It holds no state of its own
    /// beyond what the base class keeps from the connection string.
    /// </summary>
    public class EntLibSQLiteNCRECBMMKCandidateUnitResultDAO : EntLibSQLiteDAO, INCRECBMMKCandidateUnitResultDAO
    { 
        #region EntLibSQLiteNCRECBMMKCandidateUnitResultDAO 构造函数
        /// <summary>
        /// The connection string goes straight to EntLibSQLiteDAO, which supplies Database and the
        /// Execute/Import helpers used by every method here.
        /// </summary>
        public EntLibSQLiteNCRECBMMKCandidateUnitResultDAO(string connectionString)
            : base(connectionString)
        {
        }
        #endregion

        #region INCRECBMMKCandidateUnitResultDAO 成员
        
         #region 导入数据
 	    /// <summary>
 	    /// Copies the rows of dataReader into the unit-result table through ImportRecordsForEach.
 	    /// The columns taken are the ones listed by
 	    /// TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields(), so the reader must expose
 	    /// those fields.
 	    /// </summary>
 	    public int  ImportMarkingCandidateUnitResults(System.Data.IDataReader dataReader)
        {
            return  base.ImportRecordsForEach(dataReader, "WELSAVIO_CBM_MK_CAND_UNIT_RSLS",
                TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
        }
        #endregion

        #region 导出数据

        /// <summary>
        /// 根据考试SID导出数据
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <returns>导出的数据</returns>
        public IDataReader ExportMarkingCandidateUnitResultsByTesting(string testing)
        {
            // Unit rows carry no TESTING column here, so the subquery first collects the SIDs of
            // every paper result in the testing. Each unit row whose CANDIDATE_PAPER_RESULT is
            // among them is then returned. The caller owns the returned reader and should dispose
            // of it when done.
            string strSql="select * from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING)";
            return base.ExecuteReaderBySql(strSql, command =>
            {
                base.Database.AddInParameter(command,"TESTING",DbType.String,testing);
            });
        }

        /// <summary>
        /// 根据考试和考生SID导出数据
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="candidates">准考证</param>
        /// <returns>导出的数据</returns>
        public IDataReader ExportMarkingCandidateUnitResultsByCandidates(string testing, System.Collections.Generic.IEnumerable<string> candidates)
        {
            // The candidate list is turned into the IN-list text by SQLHelper.FormatParamsToString
            // and spliced into the SQL, so only TESTING is bound as a parameter. A paper result
            // must match both a listed candidate and the testing.
            string strSql = "select * from WELSAVIO_CBM_MK_CAND_UNIT_RSLS" +
                " where CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where CANDIDATE in (" +
                    SQLHelper.FormatParamsToString(candidates) + ") and TESTING=@TESTING)";
            return base.ExecuteReaderBySql(strSql, command =>
            {
                base.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }
        #endregion

        #region 插入数据
       public int InsertMarkingCandidateUnitResult(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity)
       {
           // Inserts a single row with all ten columns named explicitly. SID must not collide with
           // an existing row if that column is unique in the table.
           string strSql = "insert into WELSAVIO_CBM_MK_CAND_UNIT_RSLS"
               + "(SID,CANDIDATE_PAPER_RESULT,UNIT,CANDIDATE_UNIT_SEQ,SCORE,DETAILS,PARAMETERS,XF_BUNDLE,ANSWER_STATE,ERROR_CODE) "
               + "values(@SID,@CANDIDATE_PAPER_RESULT,@UNIT,@CANDIDATE_UNIT_SEQ,@SCORE,@DETAILS,@PARAMETERS,@XF_BUNDLE,@ANSWER_STATE,@ERROR_CODE)";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               Database.AddInParameter(command,"SID",DbType.String,entity.SID);
               Database.AddInParameter(command,"CANDIDATE_PAPER_RESULT",DbType.String,entity.CANDIDATE_PAPER_RESULT);
               Database.AddInParameter(command,"UNIT",DbType.String,entity.UNIT);
               Database.AddInParameter(command,"CANDIDATE_UNIT_SEQ",DbType.String,entity.CANDIDATE_UNIT_SEQ);
               // SCORE is passed through SQLValue.FromSingle before binding, while the Int32
               // columns below are bound directly from the entity.
               Database.AddInParameter(command,"SCORE",DbType.Single,SQLValue.FromSingle(entity.SCORE));
               Database.AddInParameter(command,"DETAILS",DbType.String,entity.DETAILS);
               Database.AddInParameter(command,"PARAMETERS",DbType.String,entity.PARAMETERS);
               Database.AddInParameter(command,"XF_BUNDLE",DbType.Int32,entity.XF_BUNDLE);
               Database.AddInParameter(command,"ANSWER_STATE",DbType.Int32,entity.ANSWER_STATE);
               Database.AddInParameter(command,"ERROR_CODE",DbType.Int32,entity.ERROR_CODE);
           }, null);
       }

       public int InsertMarkingCandidateUnitResult(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entityList)
       {
           // Bulk insert of a list, using the same table name and field list as
           // ImportMarkingCandidateUnitResults. Each entity therefore supplies values for those
           // fields.
           return base.ImportRecordsForBatch<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>(entityList, "WELSAVIO_CBM_MK_CAND_UNIT_RSLS",
               TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
       }

       public int InsertMarkingCandidateUnitResultsWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entityList)
       {
           // Same as the list overload above except that it calls
           // ImportRecordsForBatchWithoutTrans instead of ImportRecordsForBatch. The table and
           // field list are identical.
           return base.ImportRecordsForBatchWithoutTrans<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT>(entityList, "WELSAVIO_CBM_MK_CAND_UNIT_RSLS",
               TABLE_WELSAVIO_CBM_MK_CANDIDATE_UNIT_RESULTS.GetFields());
       }
        #endregion

        #region 删除数据
       //根据考试删除评卷考生题目表
       public int DeleteMarkingCandidateUnitResultsByTesting(string testing)
       {
           // Deletes unit rows by way of their parent paper results. The paper-result rows for the
           // testing must still exist when this runs, because if they are removed first the
           // subquery finds no SIDs and nothing is deleted. Example: testing T1 owns paper results
           // P1 and P2, so every unit row pointing to P1 or P2 is removed.
           string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
               + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where TESTING=@TESTING)";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command,"TESTING",DbType.String,testing);
           }, null);
       }

       //根据考试和准考证删除评卷考生题目表
       public int  DeleteMarkingCandidateUnitResultsByCandidateQuery(string testing, string candidateQuery)
       {
           // Same shape as the testing delete, with an extra CANDIDATE IN filter whose contents
           // are the candidateQuery text inserted as given. Only TESTING is a bound parameter.
           string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
               + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
               + "TESTING=@TESTING and CANDIDATE in (" + candidateQuery + "))";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "TESTING", DbType.String,testing);
           }, null);
       }

       //根据考试和考点删除评卷考生题目表
       public int DeleteMarkingCandidateUnitResultsByAssessment(string testing, string assessment)
       {
           // Narrows the parent paper results to one testing and one assessment before deleting
           // their unit rows.
           string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
               + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
               + "TESTING=@TESTING and ASSESSMENT=@ASSESSMENT)";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command,"TESTING",DbType.String,testing);
               base.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
           }, null);
       }

       //根据考试，考点和省代码删除评卷考生题目结果表
       public int DeleteMarkingCandidateUnitResultsByAsseAndProvCode(string testing, string assessment, string provinceCode)
       {
           // All three conditions must hold on the parent paper result. A row in the right testing
           // and assessment but another PROVINCE_CODE keeps its unit rows.
           string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
               + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
               + "TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and PROVINCE_CODE=@PROVINCE_CODE)";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command,"TESTING",DbType.String,testing);
               base.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
               base.Database.AddInParameter(command, "PROVINCE_CODE", DbType.String, provinceCode);
           }, null);
       }

       //根据考试考省代码删除数据
       public int DeleteMarkingCandidateUnitResultsByProvCode(string testing, string provinceCode)
       {
           // Filters parent paper results by testing and PROVINCE_CODE only, so unit rows across
           // every assessment of that province in the testing are removed.
           string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where " +
               "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
               + "TESTING=@TESTING and PROVINCE_CODE=@PROVINCE_CODE)";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "TESTING", DbType.String, testing);
               base.Database.AddInParameter(command, "PROVINCE_CODE", DbType.String, provinceCode);
           }, null);
       }

       //根据考试，考点编码，省代码删除评卷考生题目结果表
       public int DeleteMarkingCandidateUnitResultsByAsseCodeAndProvCode(string testing, string assessmentCode, string provinceCode)
       {
           // Uses ASSESSMENT_CODE on the parent row, not the ASSESSMENT column that
           // DeleteMarkingCandidateUnitResultsByAsseAndProvCode filters on.
           string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
               + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
               + "TESTING=@TESTING and ASSESSMENT_CODE=@ASSESSMENT_CODE and PROVINCE_CODE=@PROVINCE_CODE)";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command,"TESTING",DbType.String,testing);
               base.Database.AddInParameter(command, "ASSESSMENT_CODE", DbType.String, assessmentCode);
               base.Database.AddInParameter(command, "PROVINCE_CODE", DbType.String, provinceCode);
           }, null);
       }
        #endregion

        #region 修改数据
       public int UpdateMarkingCandidateUnitResultScore(string candidatePaperResult, string markingUnit, float score)
       {
           // Updates every row that matches both the paper result and the unit. Example: P1 and U3
           // with score 7.5 sets SCORE to 7.5 on that pair only, and an unmatched pair changes
           // nothing.
           string strSql = "update WELSAVIO_CBM_MK_CAND_UNIT_RSLS set "
               + "SCORE=@SCORE where CANDIDATE_PAPER_RESULT=@CANDIDATE_PAPER_RESULT and UNIT=@UNIT";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command,"CANDIDATE_PAPER_RESULT",DbType.String,candidatePaperResult);
               base.Database.AddInParameter(command,"UNIT",DbType.String,markingUnit);
               base.Database.AddInParameter(command,"SCORE",DbType.Single,SQLValue.FromSingle(score));
           }, null);
       }

       public int  UpdateMarkingCandidateUnitResultAsnwerState(string candidatePaperResult, string markingUnit, int answerState)
       {
           // Same matching rule as the score update, on the pair of paper result and unit. Here
           // the new ANSWER_STATE is passed through SQLValue.FromInt before binding.
           string strSql = "update WELSAVIO_CBM_MK_CAND_UNIT_RSLS set ANSWER_STATE=@ANSWER_STATE where "
               + "CANDIDATE_PAPER_RESULT=@CANDIDATE_PAPER_RESULT and UNIT=@UNIT";
           return base.ExecuteNonQueryBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "CANDIDATE_PAPER_RESULT", DbType.String, candidatePaperResult);
               base.Database.AddInParameter(command, "UNIT", DbType.String, markingUnit);
               base.Database.AddInParameter(command, "ANSWER_STATE", DbType.Int32, SQLValue.FromInt(answerState));
           }, null);
       }
        #endregion

        #region 查询数据
       public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMarkingCandidateUnitResults(string testing, string assessment, string provinceCode, int markMode)
       {
           // Three-way join. Unit rows are kept only when their paper result matches the province,
           // testing and assessment and their UNIT row in WELSAVIO_CBM_MK_UNITS has the given
           // MARK_MODE. No ORDER BY is applied, so the row order is not fixed.
           string strSql = "select mcurs.* " +
                          "from WELSAVIO_CBM_MK_CAND_UNIT_RSLS mcurs,WELSAVIO_CBM_MK_CAND_PAPE_RSLS mcprs, WELSAVIO_CBM_MK_UNITS mus " +
                          "where mcurs.CANDIDATE_PAPER_RESULT=mcprs.SID and mcurs.UNIT=mus.SID and mcprs.PROVINCE_CODE=@PROVINCE_CODE and mcprs.TESTING=@TESTING and " +
                          "mcprs.ASSESSMENT=@ASSESSMENT and mus.MARK_MODE=@MARK_MODE";
           return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(base.ExecuteReaderBySql(strSql, command =>
           {
               base.Database.AddInParameter(command,"PROVINCE_CODE",DbType.String,provinceCode);
               base.Database.AddInParameter(command,"TESTING",DbType.String,testing);
               base.Database.AddInParameter(command,"ASSESSMENT",DbType.String,assessment);
               base.Database.AddInParameter(command,"MARK_MODE",DbType.Int32,markMode);
           }));
       }

       public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSID(string candidateSID,
                                                                                          string assessmentSID, string testingSID)
       {
           // Returns one candidate's unit rows within an assessment and testing. They are sorted
           // by CANDIDATE_UNIT_SEQ so the units come back in the candidate's sequence.
           string strSql = "select mcurs.* from WELSAVIO_CBM_MK_CAND_UNIT_RSLS mcurs,WELSAVIO_CBM_MK_CAND_PAPE_RSLS mcprs where "
               + "mcurs.CANDIDATE_PAPER_RESULT=mcprs.SID and mcprs.CANDIDATE=@CANDIDATE and "
               + "mcprs.ASSESSMENT=@ASSESSMENT and mcprs.TESTING=@TESTING order by mcurs.CANDIDATE_UNIT_SEQ";
           return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(base.ExecuteReaderBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "CANDIDATE",
                                            DbType.String, candidateSID);
               base.Database.AddInParameter(command, "ASSESSMENT",
                                           DbType.String, assessmentSID);
               base.Database.AddInParameter(command, "TESTING",
                                            DbType.String, testingSID);
           }));
       }

       public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID)
       {
           // An empty sequence returns a wrapper built on a null reader without touching the
           // database. Count() enumerates candidateSIDs, and FormatParamsToString below enumerates
           // it again.
           if(candidateSIDs.Count() == 0)
           {
               return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(null);
           }
           // The candidates go into the SQL text as an IN list, while ASSESSMENT and TESTING stay
           // bound parameters. Rows of all listed candidates come back in one result set ordered
           // by CANDIDATE_UNIT_SEQ alone, so the units of different candidates interleave.
           string strSql = "select mcurs.* from WELSAVIO_CBM_MK_CAND_UNIT_RSLS mcurs,WELSAVIO_CBM_MK_CAND_PAPE_RSLS mcprs where "
               + "mcurs.CANDIDATE_PAPER_RESULT=mcprs.SID and mcprs.CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and "
               + "mcprs.ASSESSMENT=@ASSESSMENT and mcprs.TESTING=@TESTING order by mcurs.CANDIDATE_UNIT_SEQ";
           return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(base.ExecuteReaderBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "ASSESSMENT",
                                           DbType.String, assessmentSID);
               base.Database.AddInParameter(command, "TESTING",
                                            DbType.String, testingSID);
           }));
       }

       public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
       {
           // Same empty-input rule as the overload above: no query is run when no candidates are
           // given.
           if (candidateSIDs.Count() == 0)
           {
               return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(null);
           }
           // Like the overload above but without the ASSESSMENT filter, so unit rows from every
           // assessment of the testing are included.
           string strSql = "select mcurs.* from WELSAVIO_CBM_MK_CAND_UNIT_RSLS mcurs,WELSAVIO_CBM_MK_CAND_PAPE_RSLS mcprs where "
               + "mcurs.CANDIDATE_PAPER_RESULT=mcprs.SID and mcprs.CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and "
               + "mcprs.TESTING=@TESTING order by mcurs.CANDIDATE_UNIT_SEQ";
           return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(base.ExecuteReaderBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "TESTING",
                                            DbType.String, testingSID);
           }));
       }

       public NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCPRSID(string mkCandidatePaperResultSID)
       {
           // No join is needed here because the paper-result SID is matched directly against
           // CANDIDATE_PAPER_RESULT. The rows come back ordered by CANDIDATE_UNIT_SEQ.
           string strSql = "select mcurs.* from WELSAVIO_CBM_MK_CAND_UNIT_RSLS mcurs where "
               + "mcurs.CANDIDATE_PAPER_RESULT=@CANDIDATE_PAPER_RESULT order by mcurs.CANDIDATE_UNIT_SEQ";
           return new EntLibNCRECBMMarkingCandidateUnitResultEntityDataReader(base.ExecuteReaderBySql(strSql, command =>
           {
               base.Database.AddInParameter(command, "CANDIDATE_PAPER_RESULT",
                                           DbType.String, mkCandidatePaperResultSID);
           }));
       }
        #endregion

        #region 重做考生

        public int  DeleteMarkingCandidateUnitResultsByCandidateTestCode(string testCode)
        {
            // Resolves the candidate through CBT_TR_CANDS by test_code with a scalar subquery.
            // SQLite uses the first row if several match, and if none match, the comparison with
            // NULL selects no paper results and nothing is deleted.
            string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
                + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
                + "candidate=(select candidate_sid from CBT_TR_CANDS where test_code=@test_code))";
            return base.ExecuteNonQueryBySql(strSql, command =>
            {
                base.Database.AddInParameter(command,"test_code",DbType.String,testCode);
            }, null);

        }


        public int DeleteMKCandidateUnitResultsByCandidateSID(string candidateSID, string assessmentSID, string testingSID)
        {
            // Removes the unit rows of one candidate's paper results in a single assessment and
            // testing. Like the other deletes, it relies on the parent rows still being present.
            string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
                + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
                + "CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING)";
            return base.ExecuteNonQueryBySql(strSql, command =>
            {
                base.Database.AddInParameter(command, "CANDIDATE",
                                             DbType.String, candidateSID);
                base.Database.AddInParameter(command, "ASSESSMENT",
                                             DbType.String, assessmentSID);
                base.Database.AddInParameter(command, "TESTING",
                                             DbType.String, testingSID);
            }, null);
        }

        public int DeleteMKCandidateUnitResultsByCandidateSIDs(IEnumerable<string> candidateSIDs, string testingSID)
        {
            // The candidate SIDs are formatted into the IN list as text, and only TESTING is
            // bound. Unit rows of the listed candidates are removed across all assessments of the
            // testing.
            string strSql = "delete from WELSAVIO_CBM_MK_CAND_UNIT_RSLS where "
                + "CANDIDATE_PAPER_RESULT in (select SID from WELSAVIO_CBM_MK_CAND_PAPE_RSLS where "
                + "CANDIDATE in (" + SQLHelper.FormatParamsToString(candidateSIDs) + ") and TESTING=@TESTING)";
            return base.ExecuteNonQueryBySql(strSql, command =>
            {
                base.Database.AddInParameter(command, "TESTING",
                                             DbType.String, testingSID);
            }, null);
        }
        #endregion

        


        #region 导入批量
        public int ImportMarkingCandidateUnitResultsForBatch(System.Data.IDataReader dataReader)
        {
            throw new NotSupportedException();
        }
        #endregion
        #endregion

    }
}

/*
 * Reads and writes rows of CBT_TR_APPL_ASSE_PAPES, each linking an apply-assessment record to a
 * paper within a testing, in a SQLite database. Every method builds SQL text, passes a delegate
 * that binds named parameters onto the DbCommand, and hands both to the base-class helpers
 * ExecuteReaderBySql, ExecuteNonQueryBySql or ExecuteScalarBySql. The preprocess, extract and
 * progress entity types each read and write only their own column subset of the same row, so
 * updating one subset leaves the others untouched. Candidate-scoped queries reach paper rows
 * through session rows: CREATE_ACCOUNT gives session SIDs, those match apply-assessment OWNER, and
 * those SIDs match APPLY_ASSESSMENT. The three dictionary loaders run one query each and group its
 * rows by APPLY_ASSESSMENT into two dictionaries with matching keys and row order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Struct;


namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// 批次授权与试卷关系DAO
    /// </summary>
    public class EntLibSQLiteCBTTRApplyAssessmentPaperDAO : EntLibSQLiteDAO, ICBTTRApplyAssessmentPaperDAO, ICBTRecordImport
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public EntLibSQLiteCBTTRApplyAssessmentPaperDAO(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// 导入预约考次集到指定的试卷记录集
        /// </summary>
        /// <param name="dataReader">预约考次集数据集</param>
        /// <returns>导入记录数</returns>
        public int ImportApplyAssessmentPaperRecords(IDataReader dataReader)
        {
            // Row-by-row import through the base helper; the batch variant below differs only in
            // the helper it calls. Both use the same table name and the same field list from
            // TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields(), so a column change must be
            // reflected there.
            return ImportRecordsForEach(dataReader, "CBT_TR_APPL_ASSE_PAPES", TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>
        /// 以批量方式导入考试授权与试卷记录集数据
        /// </summary>
        /// <param name="dataReader">考试授权与试卷记录集数据</param>
        /// <returns>导入记录数</returns>
        public int ImportApplyAssessmentPaperRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_APPL_ASSE_PAPES", TABLE_CBT_TR_APPLY_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>
        /// 导出指定考试所有的预约考次集数据集
        /// </summary>
        /// <param name="testing">考试的SID</param>
        /// <returns>预约考次集数据集</returns>
        public IDataReader ExportApplyAssessmentPaperRecordsByTesting(string testing)
        {
            // TESTING is stored on each paper row itself, so no join is needed. The reader is
            // returned open and not disposed here, so the caller owns it and must dispose it.
            string sql = "select * from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING";
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// 导出指定考试并且属于某些考生的预约考次集数据集
        /// </summary>
        /// <param name="testing">考试的SID</param>
        /// <param name="candidates">考生SID列表</param>
        /// <returns>预约考次集数据集</returns>
        public IDataReader ExportApplyAssessmentPaperRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Only TESTING is a bound parameter; the candidate IDs are written into the SQL text
            // by SQLHelper.FormatParamsToString. The innermost select keeps sessions of this
            // testing created by the listed accounts, the middle one maps them to apply-assessment
            // SIDs by OWNER, and the outer one returns their paper rows.
            string sql = "select * from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in "
                + "(select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] "
                + "from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + SQLHelper.FormatParamsToString(candidates) + ")))";
            // As in the export by testing, the open reader passes to the caller, who must dispose
            // it.
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// 删除指定考试的所有预约考次试卷
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <returns>删除记录数</returns>
        public int DeleteApplyAssessmentPaperRecordsByTesting(string testing)
        {
            // Removes every paper row whose own TESTING column matches; the return value is the
            // affected-row count from the base helper.
            string sql = "delete from CBT_TR_APPL_ASSE_PAPES where TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// 插入预约考次试卷记录
        /// </summary>
        /// <param name="entity">预约考次试卷记录对象</param>
        /// <returns>插入记录数</returns>
        public int InsertApplyAssessmentPaper(CBT_TR_APPLY_ASSESSMENT_PAPER entity)
        {
            // Only these four columns are written; any other column, such as the preprocess,
            // extract, progress or UI-section values, gets its table default until one of the
            // Update methods below sets it.
            string sql = "insert into CBT_TR_APPL_ASSE_PAPES(SID,"
                       + "APPLY_ASSESSMENT,PAPER,TESTING) values(@SID,@APPLY_ASSESSMENT,"
                       + "@PAPER,@TESTING)";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.SID);
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, entity.APPLY_ASSESSMENT);
                Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
            });
        }

        /// <summary>
        /// 删除指定考生的全部预约考次试卷
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="candidateSIDs">考生SID列表</param>
        /// <returns>删除记录数</returns>
        public int DeleteApplyAssessmentPapersByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // With no candidates no row can match, so 0 is returned without building or running
            // the delete.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }
            // Same nested session and apply-assessment path as the export by candidates, with the
            // candidate IDs again written into the SQL text and only TESTING bound.
            string sql = "delete from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in "
                + "(select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] "
                + "from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + SQLHelper.FormatParamsToString(candidateSIDs) + ")))";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// 删除指定考生的全部预约考次试卷
        /// </summary>
        /// <param name="testing">考试SID</param>
        /// <param name="candidateQuery">考生SQL串</param>
        /// <returns>删除记录数</returns>
        public int DeleteApplyAssessmentPapersByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is spliced in as raw SQL inside the IN list, so it must be a select
            // or value list that yields CREATE_ACCOUNT values and may refer to no parameter other
            // than @TESTING, the only one bound here.
            string sql = "delete from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in "
                + "(select [SID] from CBT_TR_APPL_ASSES where [OWNER] in (select [SID] "
                + "from CBT_TR_SESSS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in ("
                + candidateQuery + ")))";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// 根据预约考次和试卷获取满足状态的记录数
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次</param>
        /// <param name="paperSID">试卷</param>
        /// <param name="usingState">使用状态</param>
        /// <returns>记录数</returns>
        public int LoadApplyAssessmentPaperCountByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID, int usingState)
        {
            // All three filters must match exactly; for example a row with the right apply
            // assessment and paper but a different USING_STATE is not counted.
            const string sql = "select count(*) from CBT_TR_APPL_ASSE_PAPES where "
                + "APPLY_ASSESSMENT=@APPLY_ASSESSMENT"
                + " and PAPER=@PAPER"
                + " and USING_STATE=@USING_STATE";
            object result = ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
                Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
                Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
            });
            // count(*) always returns one row, so the scalar is a number and the result is 0 when
            // nothing matches.
            return Convert.ToInt32(result);
        }

        /// <summary>
        /// 物理主键索引预约考次试卷记录对象
        /// </summary>
        /// <param name="applyAssessmentPaperSID">预约考次试卷SID</param>
        /// <returns>预约考次试卷记录对象</returns>
        public CBT_TR_APPLY_ASSESSMENT_PAPER LoadApplyAssessmentPaperBySID(string applyAssessmentPaperSID)
        {
            const string sql = "select * from CBT_TR_APPL_ASSE_PAPES where SID=@SID";
            // The using block disposes the reader once the entity is built, so MakeFromDataReader
            // must read everything it needs before it returns.
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 物理主键索引预约考次试卷记录对象
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次SID</param>
        /// <param name="paperSID">试卷的SID</param>
        /// <returns>预约考次试卷记录对象</returns>
        public CBT_TR_APPLY_ASSESSMENT_PAPER LoadApplyAssessmentPaperByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID)
        {
            // Same mapping as the SID lookup, but rows are chosen by the pair of apply assessment
            // and paper instead of the row SID.
            const string sql = "select * from CBT_TR_APPL_ASSE_PAPES where "
                + "APPLY_ASSESSMENT=@APPLY_ASSESSMENT and "
                + "PAPER=@PAPER";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
                Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 查找预约考次试卷SID
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次SID</param>
        /// <param name="paperSID">试卷的SID</param>
        /// <returns>预约考次试卷SID</returns>
        public string LoadApplyAssessmentPaperSIDByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID)
        {
            // Only the SID column is selected, which is all this method returns.
            const string sql = "select SID from CBT_TR_APPL_ASSE_PAPES where "
                + "APPLY_ASSESSMENT=@APPLY_ASSESSMENT and "
                + "PAPER=@PAPER";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
                Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
            }))
            {
                // The loop body returns on its first pass, so it acts as an if: only the first
                // matching row is used and later rows are ignored.
                while (dataReader.Read())
                {
                    return SQLValue.GetString(dataReader["SID"]);
                }
                // No matching row yields null rather than an empty string.
                return null;
            }
        }

        /// <summary>
        /// 根据预约考次索引预约考次试卷记录对象列表
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次SID</param>
        /// <returns>预约考次试卷记录对象列表</returns>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER> LoadApplyAssessmentPapersByApplyAssessment(string applyAssessmentSID)
        {
            const string sql = "select * from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            }))
            {
                // Every matching row becomes one entity; the list order is the order the query
                // returns rows in.
                return CBT_TR_APPLY_ASSESSMENT_PAPER.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据预约考次ID索引预约考次试卷记录对象SID列表
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次SID</param>
        /// <returns>预约考次试卷记录对象SID列表</returns>
        public List<string> LoadApplyAssessmentPaperSIDsByApplyAssessment(string applyAssessmentSID)
        {
            const string sql = "select SID from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            }))
            {
                // Collects the SID column of every row into a string list instead of building full
                // entities.
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "SID");
            }
        }

        /// <summary>
        /// 更新预约考次试卷试题准备记录对象
        /// </summary>
        /// <param name="entity">预约考次试卷试题预处理对象</param>
        /// <returns>更新记录数</returns>
        public int UpdateApplyAssessmentPaperPreprocess(CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS entity)
        {
            // Only PREPROCESS_RESULT is written, so extract, progress and other columns of the row
            // keep their values.
            const string sql = "update CBT_TR_APPL_ASSE_PAPES"
                + " set PREPROCESS_RESULT"
                + "=@PREPROCESS_RESULT"
                + " where SID=@SID";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                // The preprocess entity carries the paper-row key in APPLY_ASSESSMENT_PAPER, and
                // that value is bound to @SID; parameter order does not matter because the names
                // are matched.
                Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "PREPROCESS_RESULT", DbType.String, entity.PREPROCESS_RESULT);
            });
        }

        /// <summary>
        /// 根据预约考次试卷SID索引预约考次试卷试题预处理对象
        /// </summary>
        /// <param name="applyAssessmentPaperSID">预约考次试卷SID</param>
        /// <returns>预约考次试卷试题预处理对象</returns>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS LoadApplyAssessmentPaperPreprocessBySID(string applyAssessmentPaperSID)
        {
            // Only the two columns the preprocess entity needs are selected, so its
            // MakeFromDataReader must not expect any other column.
            const string sql = "select SID,"
                + "PREPROCESS_RESULT from CBT_TR_APPL_ASSE_PAPES where SID=@SID";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据预约考次SID索引预约考次试卷试题预处理对象列表
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次SID</param>
        /// <returns>预约考次试卷试题预处理对象列表</returns>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> LoadApplyAssessmentPaperPreprocessesByApplyAssessment(string applyAssessmentSID)
        {
            const string sql = "select SID,"
                + "PREPROCESS_RESULT from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            // Same column subset as the single-row load, filtered by apply assessment so one
            // entity is made per paper row.
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 更新预约考次试卷试题生成记录对象
        /// </summary>
        /// <param name="entity">预约考次试卷试题生成对象</param>
        /// <returns>更新记录数</returns>
        public int UpdateApplyAssessmentPaperExtract(CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entity)
        {
            // The extract result and its interaction count are written in one statement, so the
            // two values cannot end up from different updates.
            const string sql = "update CBT_TR_APPL_ASSE_PAPES"
                + " set EXTRACT_RESULT=@EXTRACT_RESULT,"
                + "EXTRACT_RESULT_ITRT_COUNT=@EXTRACT_RESULT_ITRT_COUNT"
                + " where SID=@SID";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                // As with preprocess, the row key comes from the entity's APPLY_ASSESSMENT_PAPER
                // property.
                Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "EXTRACT_RESULT", DbType.String, entity.EXTRACT_RESULT);
                Database.AddInParameter(command, "EXTRACT_RESULT_ITRT_COUNT", DbType.Int32, entity.EXTRACT_RESULT_ITRT_COUNT);
            });
        }

        /// <summary>
        /// 根据预约考次试卷SID索引预约考次试卷试题生成对象
        /// </summary>
        /// <param name="applyAssessmentPaperSID">预约考次试卷SID</param>
        /// <returns>预约考次试卷试题生成对象</returns>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT LoadApplyAssessmentPaperExtractBySID(string applyAssessmentPaperSID)
        {
            // Unlike the preprocess subset, the extract subset also reads PAPER alongside the two
            // extract columns.
            const string sql = "select SID,PAPER,"
                + "EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT"
                + " from CBT_TR_APPL_ASSE_PAPES where SID=@SID";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据预约考次SID索引预约考次试卷试题生成对象列表
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次SID</param>
        /// <returns>预约考次试卷试题生成对象列表</returns>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> LoadApplyAssessmentPaperExtractsByApplyAssessment(string applyAssessmentSID)
        {
            const string sql = "select SID,PAPER,"
                + "EXTRACT_RESULT,EXTRACT_RESULT_ITRT_COUNT"
                + " from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据预约考次试卷SID索引预约考次试卷试题生成的启用试题互动环节数
        /// </summary>
        /// <param name="applyAssessmentPaperSID">预约考次试卷SID</param>
        /// <returns>互动环节数</returns>
        public int LoadAAPExtrRsltInteractionCountBySID(string applyAssessmentPaperSID)
        {
            // A single selected column lets the scalar call return the interaction count directly,
            // without mapping an extract entity.
            const string sql = "select EXTRACT_RESULT_ITRT_COUNT"
                + " from CBT_TR_APPL_ASSE_PAPES where SID=@SID";
            // SQLValue.GetInt converts the raw scalar object into the int returned.
            return SQLValue.GetInt(ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            }));
        }

        /// <summary>
        /// 更新预约考次试卷考试进度情况响应对象
        /// </summary>
        /// <param name="entity">预约考次试卷考试进度情况响应对象</param>
        /// <returns>更新记录数</returns>
        public int UpdateApplyAssessmentPaperProgress(CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS entity)
        {
            // State, begin time and end time are always written together; the row is chosen by
            // SID.
            const string sql = "update CBT_TR_APPL_ASSE_PAPES set "
                + "PROGRESS_STATE=@PROGRESS_STATE"
                + ",BEGIN_TIME=@BEGIN_TIME"
                + ",END_TIME=@END_TIME"
                + " where SID=@SID";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, entity.APPLY_ASSESSMENT_PAPER);
                Database.AddInParameter(command, "PROGRESS_STATE", DbType.Int32, entity.PROGRESS_STATE);
                // Both times pass through SQLValue.FromDateTime before binding, so they are
                // converted the same way as every other date this class writes.
                Database.AddInParameter(command, "BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.BEGIN_TIME));
                Database.AddInParameter(command, "END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.END_TIME));
            });
        }

        /// <summary>
        /// 根据预约考次试卷SID索引预约考次试卷考试进度情况响应对象
        /// </summary>
        /// <param name="applyAssessmentPaperSID">预约考次试卷SID</param>
        /// <returns>预约考次试卷考试进度情况响应对象</returns>
        public CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS LoadApplyAssessmentPaperProgressBySID(string applyAssessmentPaperSID)
        {
            // Selects only the progress subset, so its MakeFromDataReader must work with these
            // four columns.
            const string sql = "select SID,PROGRESS_STATE"
                + ",BEGIN_TIME,END_TIME"
                + " from CBT_TR_APPL_ASSE_PAPES where SID=@SID";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, applyAssessmentPaperSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS.MakeFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据预约考次SID索引预约考次试卷面进度情况响应对象列表
        /// </summary>
        /// <param name="applyAssessmentSID">预约考次有效SID</param>
        /// <returns>预约考次试卷面进度情况响应对象列表</returns>
        public List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS> LoadApplyAssessmentPaperProgressesByApplyAssessment(string applyAssessmentSID)
        {
            const string sql = "select SID,PROGRESS_STATE"
                + ",BEGIN_TIME,END_TIME"
                + " from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT=@APPLY_ASSESSMENT";
            // One progress entity per paper row of the given apply assessment.
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "APPLY_ASSESSMENT", DbType.String, applyAssessmentSID);
            }))
            {
                return CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// 根据省和预约考次索引预约考次试卷试题准备记录和生成记录列表对应字典（key为CBT_TR_APPLY_ASSESSMENT为预约考次）
        /// </summary>
        /// <param name="trTestingSID">考试SID</param>
        /// <param name="trAssessmentSID">考次SID</param>
        /// <param name="dvProvince">省</param>
        /// <returns>预处理记录字典与生成记录字典</returns>
        public KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByProvinceAndAssessment(string trTestingSID, string trAssessmentSID, string dvProvince)
        {
            // Both dictionaries are keyed by APPLY_ASSESSMENT and are filled together in the read
            // loop below.
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> preprocessResults = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>();
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> extractResults = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>();
            // Builds the set of apply-assessment SIDs: sessions of this testing whose creator is a
            // candidate of this testing and assessment whose region starts with the province code,
            // kept only when their create_time equals that account's latest, then joined to the
            // view on owner and filtered by assessment. For example a region value "110105" gives
            // substring(...,1,2) = "11", which matches @PROVINCE "11"; if two sessions of one
            // account share the latest time, both are kept.
            string sql_ApplyAssessmentExisted = "select v.SID from ("
                + " select SID,CREATE_ACCOUNT from ("
                + " select * from CBT_TR_SESSS"
                + " where TESTING=@TESTING"
                + " and CREATE_ACCOUNT in"
                + " (select CANDIDATE_SID"
                + " from"
                + " CBT_TR_CANDIDATES tr_cs,"
                + "CBT_TR_CANDIDATE_ASSESSMENTS tr_cas"
                + " where tr_cs.TESTING=tr_cas.TESTING"
                + " and tr_cs.CANDIDATE_SID=tr_cas.CANDIDATE and tr_cs.TESTING=@TESTING"
                + " and substring(tr_cs.ATTR_VALS_REGION,1,2)=@PROVINCE"
                + " and tr_cas.ASSESSMENT=@ASSESSMENT"
                + ")) t where t.create_time=(select max("
                + "create_time) from CBT_TR_SESSIONS where create_account=t."
                + "create_account)) t1"
                + " inner join VIEW_CBT_TR_APPL_ASSES_FL v on v.owner=t1.sid"
                + " where v.ASSESSMENT=@ASSESSMENT";
            // Selects the columns both the preprocess and extract readers need, plus
            // APPLY_ASSESSMENT for grouping.
            string sql = "select SID,APPLY_ASSESSMENT,PAPER,"
                + "PREPROCESS_RESULT,EXTRACT_RESULT,"
                + "EXTRACT_RESULT_ITRT_COUNT"
                + " from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in (" + sql_ApplyAssessmentExisted + ")";
            // @TESTING and @ASSESSMENT each appear twice in the SQL, but named parameters are
            // bound once and reused at each place.
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, trTestingSID);
                Database.AddInParameter(command, "ASSESSMENT", DbType.String, trAssessmentSID);
                Database.AddInParameter(command, "PROVINCE", DbType.String, dvProvince);
            }))
            {
                string applyAssessment;
                CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS preprocess;
                CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT extract;
                // Each row is read into a preprocess and an extract entity from the same current
                // row, so both describe the same paper row.
                while (dataReader.Read())
                {
                    applyAssessment = SQLValue.GetString(dataReader["APPLY_ASSESSMENT"]);
                    preprocess = CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.ReadFromDataReader(dataReader);
                    extract = CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.ReadFromDataReader(dataReader);
                    // A key is added to both dictionaries at once on first sight, so the two
                    // always have the same keys, and the n-th items in a key's two lists come from
                    // the same row.
                    if (!preprocessResults.ContainsKey(applyAssessment))
                    {
                        preprocessResults.Add(applyAssessment, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>());
                        extractResults.Add(applyAssessment, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>());
                    }
                    // Example: rows (A,p1), (A,p2), (B,p3) give {A:[p1,p2], B:[p3]} in both
                    // dictionaries, holding preprocess and extract entities respectively.
                    preprocessResults[applyAssessment].Add(preprocess);
                    extractResults[applyAssessment].Add(extract);
                }
                // Key holds the preprocess dictionary and Value the extract dictionary; both are
                // empty when no row matched.
                return new KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>>(preprocessResults, extractResults);
            }
        }
        /// <summary>
        /// 根据支持码获取预约考次试题文件预处理信息识别码和准备记录列表对应字典
        /// </summary>
        /// <param name="candidateTestCode">技术支撑码(practical_code)</param>
        /// <returns>预处理记录字典与生成记录字典</returns>
        public KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByCandidateTestCode(string candidateTestCode)
        {
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> preprocessResults = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>();
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> extractResults = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>();
            // Finds the candidate with this test code, that account's sessions with the latest
            // create_time, and the apply-assessment SIDs from the view owned by them. If no
            // candidate has the code, the comparison is with NULL and both result dictionaries
            // come back empty.
            string sql_ApplyAssessmentExisted = "select sid from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL where owner" +
                                                "=(select sid from CBT_TR_SESSIONS t1 where CREATE_ACCOUNT" +
                                                "=(select candidate_sid from CBT_TR_CANDIDATES" +
                                                " where test_code=@test_code" +
                                                ")and create_time=(select max (create_time) from CBT_TR_SESSIONS where CREATE_ACCOUNT" +
                                                "=t1.CREATE_ACCOUNT))";
            string sql = "select SID,APPLY_ASSESSMENT,PAPER,"
                + "PREPROCESS_RESULT,EXTRACT_RESULT,"
                + "EXTRACT_RESULT_ITRT_COUNT"
                + " from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in (" + sql_ApplyAssessmentExisted + ")";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                // The parameter name is lower case to match @test_code in the SQL text.
                Database.AddInParameter(command, "test_code", DbType.String, candidateTestCode);
            }))
            {
                string applyAssessment;
                CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS preprocess;
                CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT extract;
                // Same grouping as the province loader: one preprocess and one extract entity per
                // row, added under the same APPLY_ASSESSMENT key in both dictionaries.
                while (dataReader.Read())
                {
                    applyAssessment = SQLValue.GetString(dataReader["APPLY_ASSESSMENT"]);
                    preprocess = CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.ReadFromDataReader(dataReader);
                    extract = CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.ReadFromDataReader(dataReader);
                    if (!preprocessResults.ContainsKey(applyAssessment))
                    {
                        preprocessResults.Add(applyAssessment, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>());
                        extractResults.Add(applyAssessment, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>());
                    }
                    preprocessResults[applyAssessment].Add(preprocess);
                    extractResults[applyAssessment].Add(extract);
                }
                return new KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>>(preprocessResults, extractResults);
            }
        }
        /// <summary>
        /// 根据考生SID列表，获取预约考次试题的试题文件预处理信息识别码和准备记录列表对应字典
        /// </summary>
        /// <param name="candidateSidList">考生SID列表</param>
        /// <returns>预处理记录字典与生成记录字典</returns>
        public KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByCandidateSidList(List<string> candidateSidList)
        {
            // Builds one placeholder per list item; for three items the text is
            // "(@CANDIDATE_SID0,@CANDIDATE_SID1,@CANDIDATE_SID2)", and the binding loop below uses
            // the same index so names and values line up.
            string candidateSidListString = "(" + string.Join(",", candidateSidList.Select((x, index) => "@CANDIDATE_SID" + index)) + ")";
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>> preprocessResults = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>();
            Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>> extractResults = new Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>();
            // Uses IN at both levels, so each listed candidate contributes the apply assessments
            // of their own latest session.
            string sql_ApplyAssessmentExisted = "select sid from VIEW_CBT_TR_APPLY_ASSESSMENTS_FINAL"
                + " where owner"
                + " in (select sid from"
                + " CBT_TR_SESSIONS t1 where CREATE_ACCOUNT"
                + " in(select candidate_sid from CBT_TR_CANDIDATES where candidate_sid in " + candidateSidListString + ")"
                + "and create_time=(select max (create_time) from CBT_TR_SESSIONS where CREATE_ACCOUNT"
                + "=t1.CREATE_ACCOUNT))";
            string sql = "select SID,APPLY_ASSESSMENT,PAPER,"
                + "PREPROCESS_RESULT,EXTRACT_RESULT,"
                + "EXTRACT_RESULT_ITRT_COUNT"
                + " from CBT_TR_APPL_ASSE_PAPES where APPLY_ASSESSMENT in (" + sql_ApplyAssessmentExisted + ")";
            using (IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                // Binds the list values in list order under the names generated above.
                for (int index = 0; index < candidateSidList.Count; index++)
                {
                    Database.AddInParameter(command, "CANDIDATE_SID" + index, DbType.String, candidateSidList[index]);
                }
            }))
            {
                string applyAssessment;
                CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS preprocess;
                CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT extract;
                // Same grouping as the other two dictionary loaders, giving matching keys and row
                // order in both results.
                while (dataReader.Read())
                {
                    applyAssessment = SQLValue.GetString(dataReader["APPLY_ASSESSMENT"]);
                    preprocess = CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS.ReadFromDataReader(dataReader);
                    extract = CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT.ReadFromDataReader(dataReader);
                    if (!preprocessResults.ContainsKey(applyAssessment))
                    {
                        preprocessResults.Add(applyAssessment, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>());
                        extractResults.Add(applyAssessment, new List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>());
                    }
                    preprocessResults[applyAssessment].Add(preprocess);
                    extractResults[applyAssessment].Add(extract);
                }
                return new KeyValuePair<Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<string, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>>(preprocessResults, extractResults);
            }
        }

        /// <summary>
        /// 根据预约考次试卷更新考生解压的界面循序设置
        /// </summary>
        /// <param name="aap">预约考次试卷</param>
        /// <param name="uiSectionSheetSetting">界面循序设置</param>
        /// <returns>修改结果</returns>
        public int UpdateAAPUISectionSheetSettingByAAP(string aap, string uiSectionSheetSetting)
        {
            // Writes the UI section setting for one paper row by SID; the result is the
            // affected-row count, 0 when the SID does not exist.
            string sql = "update CBT_TR_APPL_ASSE_PAPES set ST_UISECTIONSHEET=@ST_UISECTIONSHEET"
                       + " where SID = @SID";

            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, aap);
                Database.AddInParameter(command, "ST_UISECTIONSHEET", DbType.String, uiSectionSheetSetting);
            });
        }

        /// <summary>
        /// 根据预约考次试卷获取考生解压的界面循序设置
        /// </summary>
        /// <param name="aap">预约考次试卷</param>
        /// <returns>返回界面循序设置</returns>
        public string LoadAAPUISectionSheetSettingByAAP(string aap)
        {
            string sql = "select ST_UISECTIONSHEET from CBT_TR_APPL_ASSE_PAPES"
                        + " where SID = @SID";

            // This reader is not in a using block; the try/finally below disposes it on every
            // return path.
            IDataReader dataReader = ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "SID", DbType.String, aap);
            });

            try
            {
                // Returns on the first row, so only one row is read even if several matched.
                while (dataReader.Read())
                {
                    var objRet = dataReader["ST_UISECTIONSHEET"];
                    // A database NULL becomes null, the same result as no row at all, so a caller
                    // cannot tell a missing row from an unset setting.
                    if (objRet is DBNull)
                    {
                        return null;
                    }
                    // Convert.ToString turns the non-null column value into the string returned.
                    return Convert.ToString(objRet);
                }
                return null;
            }
            finally
            {
                // Disposal runs after the return value has been computed in the try block.
                if (dataReader != null)
                {
                    dataReader.Dispose();
                }
            }
        }
    }
}

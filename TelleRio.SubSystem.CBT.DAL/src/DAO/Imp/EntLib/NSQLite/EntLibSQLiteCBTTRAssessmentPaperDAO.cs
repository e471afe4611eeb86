/*
 * Reads and writes rows of the CBT_TR_ASSE_PAPES table, where each row is identified by its
 * TESTING, ASSESSMENT and PAPER values, using the helpers of the EntLibSQLiteDAO base class. Apart
 * from the two import methods, each method builds a constant SQL string with named placeholders.
 * It then passes an anonymous delegate that adds the values to the command, and the base helpers
 * run the command. The import and export methods move whole rows: imports feed an IDataReader to
 * base import helpers along with the table's field list, and exports hand back an open reader. The
 * other methods insert a row, read single columns or per-paper maps, and update the state, count,
 * info or policy columns of one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>使用微软企业库的SQLite的测试评估任务中的试卷的数据访问对象实现类，这个类主要实现测试评估任务中的试卷封装器需要的数据操作方法</summary>
    public class EntLibSQLiteCBTTRAssessmentPaperDAO : EntLibSQLiteDAO, ICBTTRAssessmentPaperDAO, ICBTRecordImport
    {
        /// <summary>使用微软企业库的SQLite的测试评估任务中的试卷的数据访问对象实现类构造函数</summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public EntLibSQLiteCBTTRAssessmentPaperDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region ICBTRecordImport数据导入接口实现

        /// <summary>导入测试评估任务中的试卷记录</summary>
        /// <param name="dataReader">要导入的数据源</param>
        /// <returns>是否导入成功</returns>
        public int ImportAssessmentPaperRecords(IDataReader dataReader)
        {
            // Hands the reader to the base per-record import helper, together with the target
            // table name and the column list from TABLE_CBT_TR_ASSESSMENT_PAPERS.GetFields(); that
            // helper decides how rows are read and written, and its int result is returned
            // unchanged.
            return this.ImportRecordsForEach(dataReader, "CBT_TR_ASSE_PAPES", TelleRio.SubSystem.CBT.DAL.Struct.TABLE_CBT_TR_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>以批操作的方式导入测试评估任务中的试卷记录</summary>
        /// <param name="dataReader">要导入的数据源</param>
        /// <returns>是否导入成功</returns>
        public int ImportAssessmentPaperRecordsForBatch(IDataReader dataReader)
        {
            // Uses the same table and the same field list as the per-record import, so the two
            // imports differ only in which base helper writes the rows; if either changes, keep
            // the table name and field source identical in both.
            return this.ImportRecordsForBatch(dataReader, "CBT_TR_ASSE_PAPES", TelleRio.SubSystem.CBT.DAL.Struct.TABLE_CBT_TR_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>通过测试安排的ID导出测试评估任务中的试卷记录</summary>
        /// <param name="testing">测试安排的ID</param>
        /// <returns>获取的指定数据项集的数据源</returns>
        public IDataReader ExportAssessmentPaperRecordsByTesting(string testing)
        {
            // Selects every column so the exported reader carries whole rows, the same shape the
            // import methods consume for this table.
            const string sql = "select * from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            // The reader is returned open and is not disposed here, so the caller owns it and must
            // close it after reading the rows, unlike the Load methods below, which wrap their
            // readers in using.
            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>通过测试安排ID和测试评估任务ID导出测试评估任务中的试卷记录</summary>
        /// <param name="testing">测试安排ID</param>
        /// <param name="assessment">测试评估任务ID</param>
        /// <returns>获取的指定数据项集的数据源</returns>
        public IDataReader ExportAssessmentPaperRecordsByAssessment(string testing, string assessment)
        {
            // Both conditions are applied, so an assessment value matches only the rows under the
            // given testing.
            const string sql = "select * from CBT_TR_ASSE_PAPES where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>删除指定测试评估任务中的试卷记录</summary>
        /// <param name="testing">测试安排ID</param>
        /// <returns>返回删除的含数据个数</returns>
        public int DeleteAssessmentPaperRecordsByTesting(string testing)
        {
            // Removes the rows of every assessment under the testing;
            // DeleteTRAssessmentPapersByAssessment is the narrower form that keeps the papers of
            // other assessments.
            const string sql = "delete from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            // A testing with no rows simply matches nothing; the int returned is whatever
            // ExecuteNonQueryBySql reports for the delete.
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }, null);
        }

        #endregion

        #region ICBTTRAssessmentPaperDAO接口中声明的方法

        /// <summary>插入测试安排中的测试评估任务中的试卷数据</summary>
        /// <param name="entity">对应的实体对象</param>
        /// <returns>是否插入成功</returns>
        public int InsertTRAssessmentPaper(CBT_TR_ASSESSMENT_PAPER entity)
        {
            // CREATE_TIME is filled by an expression in the SQL rather than by a bound parameter,
            // so no entity value is used for it; the other nine columns take their values from the
            // entity, one for one.
            const string sql = "insert into CBT_TR_ASSE_PAPES(PAPER,ASSESSMENT,TESTING,CREATE_TIME,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,USING_COUNT,EXTRACT_INFO,EXTRACT_POLICY) values(@PAPER,@ASSESSMENT,@TESTING,getdate(),@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@USING_COUNT,@EXTRACT_INFO,@EXTRACT_POLICY)";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                // PAPER, ASSESSMENT and TESTING are the three values that every later update,
                // scalar load and per-assessment delete in this class filters on.
                this.Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
                this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, entity.USING_STATE);
                // Both effective-time values pass through SQLValue.FromDateTime before binding
                // instead of going in as raw DateTime values, so any conversion that helper
                // applies happens here as well.
                this.Database.AddInParameter(command, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
                this.Database.AddInParameter(command, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
                // USING_COUNT is stored as given; IncreateTRPaperUsingCount later adds to it one
                // step at a time.
                this.Database.AddInParameter(command, "USING_COUNT", DbType.Int32, entity.USING_COUNT);
                // EXTRACT_INFO and EXTRACT_POLICY are written as strings here; the two update
                // methods at the end of the class later overwrite them per paper.
                this.Database.AddInParameter(command, "EXTRACT_INFO", DbType.String, entity.EXTRACT_INFO);
                this.Database.AddInParameter(command, "EXTRACT_POLICY", DbType.String, entity.EXTRACT_POLICY);
            }, null);
        }

        /// <summary>通过试卷的ID修改指定测试评估任务中的试卷使用状态</summary>
        /// <param name="testing">测试安排SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <param name="paper">试卷SID</param>
        /// <param name="usingState">状态</param>
        /// <returns>是否修改成功</returns>
        public int UpdateTRAssessmentPaperUsingStateByPaper(string testing, string assessment, string paper, int usingState)
        {
            // The row is located by all three keys; when no row matches, nothing is changed.
            const string sql = "update CBT_TR_ASSE_PAPES set USING_STATE=@USING_STATE where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // USING_STATE is added last even though it comes first in the SQL; the values are
                // bound by parameter name, so the order of the AddInParameter calls need not
                // follow the order of the placeholders.
                this.Database.AddInParameter(command, "USING_STATE", DbType.Int32, usingState);
            }, null);
        }

        /// <summary>通过测试评估任务的ID删除测试安排中的测试评估任务中的试卷记录</summary>
        /// <param name="testing">测试安排SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <returns>是否删除成功</returns>
        public int DeleteTRAssessmentPapersByAssessment(string testing, string assessment)
        {
            // Deletes only the given assessment's rows within the testing; rows of other
            // assessments under the same testing are kept.
            const string sql = "delete from CBT_TR_ASSE_PAPES where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }, null);
        }

        /// <summary>通过测试安排ID装载指定测试安排的试卷编号和测试评估任务编号关系</summary>
        /// <param name="testing">测试安排SID</param>
        /// <returns>测试评估任务编号和试卷编号的列表映射</returns>
        public Dictionary<string, List<string>> LoadTRAssessmentPaperRelasByTesting(string testing)
        {
            // Only PAPER and ASSESSMENT are read, since the filter already fixes TESTING.
            const string sql = "select PAPER,ASSESSMENT from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                // Groups papers by assessment. For rows (P1,A1), (P2,A1), (P3,A2) the result is
                // {A1: [P1, P2], A2: [P3]}. Papers keep the order in which the reader yields them,
                // and a testing with no rows gives an empty dictionary.
                Dictionary<string, List<string>> papers = new Dictionary<string, List<string>>();
                while (dataReader.Read())
                {
                    string assessment = SQLValue.GetString(dataReader["ASSESSMENT"]);
                    // Creates the list the first time an assessment appears, so the indexer below
                    // never meets a missing key.
                    if (!papers.ContainsKey(assessment))
                    {
                        papers.Add(assessment, new List<string>());
                    }
                    // A List accepts repeats, so a paper returned twice for the same assessment is
                    // added twice rather than rejected.
                    papers[assessment].Add(SQLValue.GetString(dataReader["PAPER"]));
                }
                // The map is complete before it is returned, so disposing the reader at the end of
                // the using block loses nothing.
                return papers;
            }
        }

        /// <summary>通过测试安排ID装载指定测试安排的试卷SID集</summary>
        /// <param name="testing">测试安排SID</param>
        /// <returns>试卷SID集</returns>
        public List<string> LoadTRPaperSIDsByTesting(string testing)
        {
            // The query has no DISTINCT, so a paper listed under two assessments of the testing
            // appears once for each row.
            const string sql = "select PAPER from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                // SQLValue.MakeFieldAllFromDataReader collects the PAPER column; it runs inside
                // the using block, so the reader is still open while it reads.
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "PAPER");
            }
        }

        /// <summary>通过测试评估任务ID装载指定测试评估任务使用的试卷SID集</summary>
        /// <param name="testing">测试安排SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <returns>试卷SID集</returns>
        public List<string> LoadTRPaperSIDsByAssessment(string testing, string assessment)
        {
            const string sql = "select PAPER from CBT_TR_ASSE_PAPES where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                // Collects the same column as LoadTRPaperSIDsByTesting, narrowed by the assessment
                // filter.
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "PAPER");
            }
        }

        /// <summary>通过测试评估任务SID装载指定评估任务使用的试卷和试卷使用数映射</summary>
        /// <param name="testing">测试安排SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <returns>试卷SID和使用数映射</returns>
        public Dictionary<string, int> LoadTRPaperUsingCountsByAssessment(string testing, string assessment)
        {
            const string sql = "select PAPER,USING_COUNT from CBT_TR_ASSE_PAPES where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            using (IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                // Keyed by paper. Dictionary.Add throws ArgumentException on a repeated key, so
                // this load relies on each paper appearing at most once per assessment and
                // testing.
                Dictionary<string, int> paperUsingCounts = new Dictionary<string, int>();
                while (dataReader.Read())
                {
                    // For example, rows (P1, 3) and (P2, 0) give {P1: 3, P2: 0}; the count column
                    // is converted through SQLValue.GetInt.
                    paperUsingCounts.Add(SQLValue.GetString(dataReader["PAPER"]), SQLValue.GetInt(dataReader["USING_COUNT"]));
                }
                return paperUsingCounts;
            }
        }

        /// <summary>通过试卷SID从测试安排中的测试评估任务中增加指定测试评估任务中指定试卷的使用数</summary>
        /// <param name="testing">测试安排SID</param>
        /// <param name="assessment">评估任务SID</param>
        /// <param name="paper">试卷SID</param>
        /// <returns>是否增加成功</returns>
        public int IncreateTRPaperUsingCount(string testing, string assessment, string paper)
        {
            // The database adds one to the count in a single statement, so the old count is never
            // read in C# and two calls add two. A row with no match is left untouched, and a NULL
            // count stays NULL, because NULL+1 is NULL in SQL.
            const string sql = "update CBT_TR_ASSE_PAPES set USING_COUNT=USING_COUNT+1 where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }, null);
        }

        /// <summary>通过试卷的ID装载测试安排中的测试评估任务中的试卷使用状态</summary>
        /// <param name="testing">测试安排SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <param name="paper">试卷SID</param>
        /// <returns>使用状态</returns>
        public int LoadTRAssessmentPaperUsingStateByPaper(string testing, string assessment, string paper)
        {
            // Reads one column of the row matched by the three keys.
            const string sql = "select USING_STATE from CBT_TR_ASSE_PAPES where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            object state = this.ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            // SQLValue.GetInt converts the scalar object, so the value returned when no row
            // matches depends on that helper and on what ExecuteScalarBySql yields.
            return SQLValue.GetInt(state);
        }

        /// <summary>通过测试试卷ID装载测试安排中测试评估任务中的试卷抽取信息</summary>
        /// <param name="testing">测试ID</param>
        /// <param name="assessment">测试评估任务ID</param>
        /// <param name="paper">测试试卷ID</param>
        /// <returns>测试评估任务中的试卷抽取信息</returns>
        public string LoadTRAssessmentPaperExtractInfoByPaper(string testing, string assessment, string paper)
        {
            const string sql = "select EXTRACT_INFO from CBT_TR_ASSE_PAPES where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            object extractInfo = this.ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            // As with the state lookup, the scalar goes through SQLValue.GetString, so the result
            // when nothing matches is whatever that conversion produces.
            return SQLValue.GetString(extractInfo);
        }

        /// <summary>通过测试ID装载测试中试卷抽取信息映射</summary>
        /// <param name="testing">测试ID</param>
        /// <returns>试卷ID对试卷抽取信息映射</returns>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractInfosByTesting(string testing)
        {
            // Covers every assessment of the testing, but the result is keyed by PAPER alone.
            const string sql = "select PAPER,EXTRACT_INFO from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            // The reader is assigned first and then wrapped in using; it is disposed the same way
            // as with the inline using form used elsewhere.
            IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            using (dataReader)
            {
                // Dictionary.Add throws ArgumentException on a repeated paper, so a paper listed
                // under two assessments of one testing stops this load with that exception;
                // LoadTRAssessmentPaperExtractInfosByAssessment keys the map within a single
                // assessment.
                Dictionary<string, string> paperExtractInfos = new Dictionary<string,string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractInfo = SQLValue.GetString(dataReader["EXTRACT_INFO"]);
                    // For example, rows (P1, "x") and (P2, "y") give {P1: "x", P2: "y"}.
                    paperExtractInfos.Add(paper, extractInfo);
                }
                return paperExtractInfos;
            }
        }

        /// <summary>通过测试评估任务ID装载指定测试评估任务中的试卷抽取信息映射</summary>
        /// <param name="testing">测试ID</param>
        /// <param name="assessment">测试评估任务ID</param>
        /// <returns>指定测试评估任务中的试卷抽取信息映射</returns>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractInfosByAssessment(string testing, string assessment)
        {
            // Builds the same map as the by-testing version, limited to one assessment, so a paper
            // key repeats only if that paper appears twice within the assessment.
            const string sql = "select PAPER,EXTRACT_INFO from CBT_TR_ASSE_PAPES where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
            });
            using (dataReader)
            {
                Dictionary<string, string> paperExtractInfos = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractInfo = SQLValue.GetString(dataReader["EXTRACT_INFO"]);
                    paperExtractInfos.Add(paper, extractInfo);
                }
                return paperExtractInfos;
            }
        }

        /// <summary>通过测试安排的ID装载测试中的所有测试评估任务中的试卷实体对象集</summary>
        /// <param name="testing">测试安排SID</param>
        /// <returns>所有测试评估任务中的试卷实体对象集</returns>
        public List<CBT_TR_ASSESSMENT_PAPER> LoadTRAssessmentPapersByTesting(string testing)
        {
            // Whole rows are read so that the entity mapper sees every column.
            const string sql = "select * from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            using(IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }))
            {
                // CBT_TR_ASSESSMENT_PAPER.MakeAllFromDataReader maps the rows to entities inside
                // the using block, and the finished list is returned as the reader is disposed.
                return CBT_TR_ASSESSMENT_PAPER.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>通过测试SID、测试评估任务SID、试卷SID装载试卷的抽取策略内容</summary>
        /// <param name="testing">测试SID</param>
        /// <param name="assessment">测试评估任务</param>
        /// <param name="paper">试卷SID</param>
        /// <returns>抽取策略的文本内容</returns>
        public string LoadTRAssessmentPaperExtractPolicyByPaper(string testing, string assessment, string paper)
        {
            // Works like LoadTRAssessmentPaperExtractInfoByPaper but reads EXTRACT_POLICY.
            const string sql = "select EXTRACT_POLICY from CBT_TR_ASSE_PAPES where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            object policy = this.ExecuteScalarBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            // The no-match result again depends on what SQLValue.GetString makes of the scalar
            // object.
            return SQLValue.GetString(policy);
        }

        /// <summary>通过考试ID装载其内试卷的抽取策略内容字典表索引</summary>
        /// <param name="testing">考试ID</param>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractPolicysByTesting(string testing)
        {
            // Keyed by PAPER across every assessment of the testing, with the same unique-key rule
            // as the extract-info map.
            const string sql = "select PAPER,EXTRACT_POLICY from CBT_TR_ASSE_PAPES where TESTING=@TESTING";
            IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
            using (dataReader)
            {
                Dictionary<string, string> paperExtractPolicys = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractPolicy = SQLValue.GetString(dataReader["EXTRACT_POLICY"]);
                    // A repeated paper makes Add throw ArgumentException, and the partly built map
                    // is discarded along with the disposed reader.
                    paperExtractPolicys.Add(paper, extractPolicy);
                }
                return paperExtractPolicys;
            }
        }

        /// <summary>通过考试评估任务ID和考试ID装载其内试卷的抽取策略内容字典表索引</summary>
        /// <param name="testing">考试ID</param>
        /// <param name="assessment">评估任务ID</param>
        /// <returns>试卷抽取策略内容字典表索引</returns>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractPolicysByAssessment(string testing, string assessment)
        {
            // Filtering on both testing and assessment keeps only that assessment's papers in the
            // map.
            const string sql = "select PAPER,EXTRACT_POLICY from CBT_TR_ASSE_PAPES where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";
            IDataReader dataReader = this.ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
            });
            using (dataReader)
            {
                Dictionary<string, string> paperExtractPolicys = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractPolicy = SQLValue.GetString(dataReader["EXTRACT_POLICY"]);
                    paperExtractPolicys.Add(paper, extractPolicy);
                }
                return paperExtractPolicys;
            }
        }

        /// <summary>通过测试SID、测试评估任务SID、试卷SID修改试卷申请策略内容</summary>
        /// <param name="testing">测试SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <param name="paper">试卷SID</param>
        /// <param name="paperExtractPolicyContent">试卷抽取的策略内容，为空所为清空策略内容</param>
        /// <returns>是否修改成功</returns>
        public int UpdateTRAssessmentPaperExtractPolicyByPaper(string testing, string assessment, string paper, string paperExtractPolicyContent)
        {
            // Overwrites EXTRACT_POLICY of the one row identified by the three keys; the other
            // columns are left unchanged.
            const string sql = "update CBT_TR_ASSE_PAPES set EXTRACT_POLICY=@EXTRACT_POLICY where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // The content is bound exactly as given and is not checked here for empty or null
                // values, so clearing the policy depends only on what the caller passes.
                this.Database.AddInParameter(command, "EXTRACT_POLICY", DbType.String, paperExtractPolicyContent);
            }, null);
        }

        /// <summary>通过测试SID、测试评估任务SID、试卷SID修改试卷捕获信息内容</summary>
        /// <param name="testing">测试SID</param>
        /// <param name="assessment">测试评估任务SID</param>
        /// <param name="paper">试卷SID</param>
        /// <param name="paperExtractInfoContent">试卷捕获信息内容，为空所为清空策略内容</param>
        /// <returns>是否修改成功</returns>
        public int UpdateTRAssessmentPaperExtractInfoByPaper(string testing, string assessment, string paper, string paperExtractInfoContent)
        {
            // Has the same shape as the policy update but writes EXTRACT_INFO, so either column
            // can change without touching the other.
            const string sql = "update CBT_TR_ASSE_PAPES set EXTRACT_INFO=@EXTRACT_INFO where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                // As in the policy update, the content is bound without any check in this method.
                this.Database.AddInParameter(command, "EXTRACT_INFO", DbType.String, paperExtractInfoContent);
            }, null);
        }

        #endregion
    }
}

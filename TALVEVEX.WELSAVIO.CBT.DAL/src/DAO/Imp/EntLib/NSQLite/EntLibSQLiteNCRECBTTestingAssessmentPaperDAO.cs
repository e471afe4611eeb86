/*
 * Stores and reads the links between a testing session (TESTING), its assessments
 * (TESTING_ASSESSMENT) and their papers (PAPER) in the WELSAVIO_CBT_TT_ASSE_PAPES table on SQLite,
 * going through the inherited Enterprise Library helpers. Every method builds parameterized SQL
 * and passes a delegate that adds the parameter values to the command before it runs. Readers turn
 * the rows into entities or into plain paper SID lists. SaveAssessmentPaperRelation opens a
 * transaction with Begin and then calls InsertTestingAssessmentPaper for each row, so that method
 * has to enlist in the shared Trans.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model.Archive.ImportExport;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.BizConfiguration;
using TelleRio.Biz.Model.Event.PubEvent;
using TelleRio.Biz.Model.ExamSys;
using TelleRio.Biz.Model.ItemSys;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.Model.Event.PubEvent;
using TelleRio.SubSystem.CBT.TestingRun.ProcessModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    ///     考试作业对应的抽卷规则的接口实现类
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingAssessmentPaperDAO : EntLibSQLiteDAO, INCRECBTTestingAssessmentPaperDAO
    {
        /// <summary>
        /// Takes no action of its own; the connection string is passed on to the base DAO, which
        /// owns the Database object and the transaction state used below.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingAssessmentPaperDAO(string connectionString) : base(connectionString)
        {
        }

        #region INCRECBTTestingAssessmentPaperDAO 接口实现函数

        #region CRUD 函数

        /// <summary>
        /// 插入一对考试作业抽卷规则关联对象；
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int InsertTestingAssessmentPaper(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER entity)
        {
            // A link row is keyed by all three SIDs together; PAPER_EXTRACT_POLICY is left out
            // here and is set later through UpdatePAPER_EXTRACT_POLICY.
            var sqlStr =
                @"insert into WELSAVIO_CBT_TT_ASSE_PAPES(PAPER,TESTING_ASSESSMENT,TESTING) values(@PAPER,@TESTING_ASSESSMENT,@TESTING)";
            // Passing Trans enlists this insert in a transaction that is already open, which is
            // how the inserts in SaveAssessmentPaperRelation commit or roll back together with its
            // delete.
            return ExecuteNonQueryBySql(sqlStr,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                    Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.String, entity.TESTING_ASSESSMENT);
                    Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                }, Trans);
        }

        /// <summary>
        /// 删除一对考试作业抽卷规则关联对象；
        /// </summary>
        /// <param name="testingSID"></param>
        /// <param name="testingAssessmentSID"></param>
        /// <param name="paperSID"></param>
        /// <returns></returns>
        public int DeleteTestingAssessmentPaper(string testingSID, string testingAssessmentSID, string paperSID)
        {
            // All three keys must match, so at most the one link for this session, assessment and
            // paper is removed; the returned count is 0 when no such link exists.
            var sqlStr = "delete from WELSAVIO_CBT_TT_ASSE_PAPES " +
                         "where PAPER=@PAPER and TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";
            return ExecuteNonQueryBySql(sqlStr,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "PAPER", DbType.String, paperSID);
                    Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.String, testingAssessmentSID);
                    Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                });
        }

        public void UpdatePAPER_EXTRACT_POLICY(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER entity)
        {
            // Changes only the extract policy of the link named by the three keys; other links of
            // the same paper or assessment keep theirs.
            var sqlStr = "update WELSAVIO_CBT_TT_ASSE_PAPES set PAPER_EXTRACT_POLICY = @PAPER_EXTRACT_POLICY "+
                "where PAPER=@PAPER and TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";
            ExecuteNonQueryBySql(sqlStr,
                delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                    Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.String, entity.TESTING_ASSESSMENT);
                    Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    // An empty or whitespace policy is written as null, so "" and "  " both clear
                    // the column rather than storing blank text.
                    Database.AddInParameter(command, "PAPER_EXTRACT_POLICY", DbType.String,
                        string.IsNullOrWhiteSpace(entity.PAPER_EXTRACT_POLICY) ? null : entity.PAPER_EXTRACT_POLICY);
                });
        }

        #endregion

        /// <summary>
        ///     根据考试安排SID，加载对应的考试安排与考试作业的对应关系
        /// </summary>
        /// <param name="testingSID">考试安排的SID</param>
        /// <param name="testingAssessmentSID">考试作业的SID</param>
        /// <returns></returns>
        public List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> LoadTestingAssessmentPapers(string testingSID,
            string testingAssessmentSID)
        {
            // Selecting all columns fills each entity with the stored extract policy as well as
            // the three keys.
            var sqlStr = "select * from WELSAVIO_CBT_TT_ASSE_PAPES " +
                         "where TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";

            using (
                var dr =
                    ExecuteReaderBySql(sqlStr,
                        delegate(DbCommand command)
                        {
                            // Values are added by parameter name, so their order here can differ
                            // from the order of the placeholders in the SQL.
                            Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                            Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.String, testingAssessmentSID);
                        }))
            {
                // The using block disposes the reader only after MakeAllFromDataReader has
                // finished reading it.
                return WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        ///     根据考试安排SID加载考试安排与考试作业的对应关系
        /// </summary>
        /// <param name="testingSID">考试安排的SID</param>
        /// <returns></returns>
        public List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> LoadTestingAssessmentPapers(string testingSID)
        {
            // Filtering on TESTING alone returns the links of every assessment in the session, for
            // example one assessment with two papers plus another with three yields five entities.
            var sqlStr = "select * from WELSAVIO_CBT_TT_ASSE_PAPES " +
                         "where TESTING=@TESTING";

            using (var dr =
                ExecuteReaderBySql(sqlStr,
                    delegate(DbCommand command) { Database.AddInParameter(command, "TESTING", DbType.String, testingSID); }))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        ///     根据考试安排SID和考试作业SID获取与之相对应的抽卷规则SID列表
        /// </summary>
        /// <param name="testingSID">考试安排的SID</param>
        /// <param name="testingAssessmentSID">考试作业的SID</param>
        /// <returns></returns>
        public List<string> LoadTestingAssessmentPaperSIDs(string testingSID, string testingAssessmentSID)
        {
            // Only the PAPER column is read, which gives a light SID list for callers that do not
            // need whole entities.
            var sqlStr = "select PAPER from WELSAVIO_CBT_TT_ASSE_PAPES " +
                         "where TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";

            using (var dr =
                ExecuteReaderBySql(sqlStr,
                    delegate(DbCommand command)
                    {
                        Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.String, testingAssessmentSID);
                        Database.AddInParameter(command, "TESTING", DbType.String, testingSID);
                    }))
            {
                // The list starts empty, so a session and assessment pair with no links returns an
                // empty list, not null.
                var paperSIDs = new List<string>();
                while (dr.Read())
                {
                    paperSIDs.Add(SQLValue.GetString(dr["PAPER"]));
                }
                return paperSIDs;
            }
        }

        /// <summary>
        /// 将考试作业与自定义抽卷规则的对应关系进行存储；
        /// </summary>
        /// <param name="aprm"></param>
        /// <param name="testingSID"></param>
        public void SaveAssessmentPaperRelation(AssessmentPaperRelationshipManifest aprm, string testingSID)
        {
            // Replaces every link of the session: all rows for this TESTING go first, then one row
            // is inserted per paper in the manifest. The delete and inserts share one transaction
            // (Begin), so a failure midway rolls back to the links stored before the save.
            var sqlStr = @"delete from WELSAVIO_CBT_TT_ASSE_PAPES where TESTING=@TESTING";
            Begin();
            try
            {
                ExecuteNonQueryBySql(sqlStr,
                    delegate(DbCommand command) { Database.AddInParameter(command, "TESTING", DbType.String, testingSID); }, Trans);

                // Rows come from the nested loops, one per paper under each assessment: two
                // assessments with 3 and 1 papers give 4 inserts, an assessment with no papers
                // adds none, and an empty manifest leaves the session with no links at all.
                foreach (var testingAssessment in aprm.Assessments)
                {
                    foreach (var eventAssessmentPaper in testingAssessment.Papers)
                    {
                        // Pairs are inserted just as the manifest lists them, with no check for a
                        // paper repeated under the same assessment.
                        InsertTestingAssessmentPaper(new WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER(testingSID,
                            testingAssessment.AssessmentSID, eventAssessmentPaper.PaperSID));
                    }
                }
                // Commit is reached only after the delete and every insert have succeeded.
                Commit();
            }
            catch
            {
                Rollback();
                // The bare throw passes the original exception to the caller with its stack trace
                // intact once the rollback is done.
                throw;
            }
        }

        #endregion
    }
}

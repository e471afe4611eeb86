/*
 * Reads and writes the rows of WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS on SQL Server through
 * Enterprise Library's Database; each row links a paper to an assessment within a testing and has
 * an optional paper extraction policy. Single rows are addressed by the PAPER, TESTING_ASSESSMENT
 * and TESTING columns together, and the loaders filter by testing alone or by testing and
 * assessment. Every method builds a parameterised SQL text command through GetSqlStringCommand and
 * runs it on the inherited Database. SaveAssessmentPaperRelation replaces a testing's whole set of
 * links inside one transaction, while the other writes each run as a single statement with no
 * transaction of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using System.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.Biz.Model.Assessment;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 基于EntLib实现的针对MS SQL的，考试评估论文的DAO。
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingAssessmentPaperDAO : EntLibMSSQLDAO, INCRECBTTestingAssessmentPaperDAO
    {
        /// <summary>
        /// The connection string is passed unchanged to EntLibMSSQLDAO, and the inherited Database
        /// used by every command here comes from there.
        /// </summary>
        public EntLibMSSQLNCRECBTTestingAssessmentPaperDAO(String connectionString)
            : base(connectionString)
        {
        }


        /// <summary>
        /// 插入一个考试评估论文。
        /// </summary>
        /// <param name="entity">要插入的考试评估论文。</param>
        /// <returns></returns>
        public int InsertTestingAssessmentPaper(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER entity)
        {
            // The value returned is the affected-row count from ExecuteNonQuery, 1 when the row is
            // inserted.
            var strCmd = @"insert into WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS(PAPER,TESTING_ASSESSMENT,TESTING,PAPER_EXTRACT_POLICY) values(@PAPER,@TESTING_ASSESSMENT,@TESTING,@PAPER_EXTRACT_POLICY)";
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            Database.AddInParameter(dbCmd, "PAPER", DbType.String, entity.PAPER);
            Database.AddInParameter(dbCmd, "TESTING_ASSESSMENT", DbType.String, entity.TESTING_ASSESSMENT);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(dbCmd, "PAPER_EXTRACT_POLICY", DbType.String, entity.PAPER_EXTRACT_POLICY);
            return Database.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// 删除一个考试评估论文。
        /// </summary>
        /// <param name="testingSID">论文的考试SID。</param>
        /// <param name="testingAssessmentSID">论文的考试评估SID。</param>
        /// <param name="paperSID">论文SID。</param>
        /// <returns></returns>
        public int DeleteTestingAssessmentPaper(String testingSID, String testingAssessmentSID, String paperSID)
        {
            // All three key columns must match, so this removes only the one link. A count of 0
            // means no such row existed, and the call does not throw in that case.
            var strCmd = @"delete from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where PAPER=@PAPER and TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            Database.AddInParameter(dbCmd, "PAPER", DbType.String, paperSID);
            Database.AddInParameter(dbCmd, "TESTING_ASSESSMENT", DbType.String, testingAssessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testingSID);
            return Database.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// 更新考试评估论文的PAPER_EXTRACT_POLICY为指定值。
        /// </summary>
        /// <param name="entity">要更新的考试评估论文，包含了业务主键和PAPER_EXTRACT_POLICY的新值。</param>
        public void UpdatePAPER_EXTRACT_POLICY(WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER entity)
        {
            // Only the policy column changes. If no row matches all three keys, nothing is
            // updated, and because the row count is discarded the caller is not told.
            var strCmd = @"update WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS set PAPER_EXTRACT_POLICY = @PAPER_EXTRACT_POLICY where PAPER=@PAPER and TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            Database.AddInParameter(dbCmd, "PAPER", DbType.String, entity.PAPER);
            Database.AddInParameter(dbCmd, "TESTING_ASSESSMENT", DbType.String, entity.TESTING_ASSESSMENT);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, entity.TESTING);
            // An empty or whitespace-only policy is written as NULL, so for example "" and "  "
            // both clear the stored policy rather than storing blanks.
            Database.AddInParameter(dbCmd, "PAPER_EXTRACT_POLICY", DbType.String, string.IsNullOrWhiteSpace(entity.PAPER_EXTRACT_POLICY) ? null : entity.PAPER_EXTRACT_POLICY);
            Database.ExecuteNonQuery(dbCmd);
        }

        /// <summary>
        /// 加载一次考试中所有考试评估使用的论文。
        /// </summary>
        /// <param name="testingSID">考试的SID。</param>
        /// <param name="testingAssessmentSID">考试评估的SID。</param>
        /// <returns></returns>
        public List<WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> LoadTestingAssessmentPapers(String testingSID, String testingAssessmentSID)
        {
            var strCmd = @"select * from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            // Parameters are matched by name, so adding TESTING before TESTING_ASSESSMENT, unlike
            // their order in the SQL, does not change the binding.
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(dbCmd, "TESTING_ASSESSMENT", DbType.String, testingAssessmentSID);
            // The reader is disposed when the method returns, so the list is built in full from it
            // before the using block ends.
            using (var dr = Database.ExecuteReader(dbCmd))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 加载一次考试中使用的所有考试评估和论文关系。
        /// </summary>
        /// <param name="testingSID">考试的SID。</param>
        /// <returns></returns>
        public System.Collections.Generic.List<TALVEVEX.WELSAVIO.CBT.DAL.Entity.WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER> LoadTestingAssessmentPapers(string testingSID)
        {
            // Unlike the two-argument overload, this returns the links of every assessment in the
            // testing.
            var strCmd = @"select * from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING=@TESTING";
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testingSID);
            using (var dr = Database.ExecuteReader(dbCmd))
            {
                return WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER.MakeAllFromDataReader(dr);
            }
        }

        /// <summary>
        /// 加载一次考试中所有考试评估使用的论文SID清单。
        /// </summary>
        /// <param name="testingSID">考试的SID。</param>
        /// <param name="testingAssessmentSID">考试评估的SID。</param>
        /// <returns></returns>
        public List<string> LoadTestingAssessmentPaperSIDs(String testingSID, String testingAssessmentSID)
        {
            // Only the PAPER column is read, so callers get paper SIDs without the policy or the
            // other keys.
            var strCmd = @"select PAPER from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING_ASSESSMENT=@TESTING_ASSESSMENT and TESTING=@TESTING";
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            Database.AddInParameter(dbCmd, "TESTING_ASSESSMENT", DbType.String, testingAssessmentSID);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testingSID);
            using (var dr = Database.ExecuteReader(dbCmd))
            {
                var result = new List<string>();
                // Each row adds one SID, in reader order. When no rows match, the list comes back
                // empty, not null.
                while (dr.Read())
                {
                    result.Add(SQLValue.GetString(dr["PAPER"]));
                }
                return result;
            }
        }

        /// <summary>
        /// 将考试的所有考试评估对应的论文关系列表情况保存到持久介质中。
        /// </summary>
        /// <param name="aprm">考试的所有考试评估对应的论文关系情况。</param>
        /// <param name="testingSID">考试SID。</param>
        public void SaveAssessmentPaperRelation(AssessmentPaperRelationshipManifest aprm, String testingSID)
        {
            //先删除本次考试中现有的所有记录
            var strCmd = @"delete from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING=@TESTING";
            // The delete command is built before the connection is opened and runs only inside the
            // transaction below.
            DbCommand dbCmd = GetSqlStringCommand(Database, strCmd);
            Database.AddInParameter(dbCmd, "TESTING", DbType.String, testingSID);
            // The delete and the inserts share one transaction, so a failure part-way through
            // rolls back to the links stored before the save.
            using (var conn = Database.CreateConnection())
            {
                conn.Open();
                using (var trans = conn.BeginTransaction())
                {
                    // Deleting first makes the stored links equal the manifest afterwards: links
                    // absent from the manifest are gone, and an assessment with no papers leaves
                    // no rows.
                    Database.ExecuteNonQuery(dbCmd, trans);

                    //尔后插入新记录
                    foreach (var assessmentEntry in aprm.Assessments)
                    {
                        // One insert runs for each assessment-paper pair. For example, a manifest
                        // with two assessments holding three papers and one paper yields four
                        // inserts.
                        foreach (var paperEntry in assessmentEntry.Papers)
                        {
                            // The policy written is whatever this three-argument constructor puts
                            // in PAPER_EXTRACT_POLICY. Policies in the deleted rows are never read
                            // back, so they are not carried over.
                            var entity = new WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER(testingSID, assessmentEntry.AssessmentSID, paperEntry.PaperSID);
                            // A fresh command is made for every pair, since each carries its own
                            // parameter values.
                            DbCommand insCmd = GetSqlStringCommand(Database, @"insert into WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS(PAPER,TESTING_ASSESSMENT,TESTING,PAPER_EXTRACT_POLICY) values(@PAPER,@TESTING_ASSESSMENT,@TESTING,@PAPER_EXTRACT_POLICY)");
                            Database.AddInParameter(insCmd, "PAPER", DbType.String, entity.PAPER);
                            Database.AddInParameter(insCmd, "TESTING_ASSESSMENT", DbType.String, entity.TESTING_ASSESSMENT);
                            Database.AddInParameter(insCmd, "TESTING", DbType.String, entity.TESTING);
                            Database.AddInParameter(insCmd, "PAPER_EXTRACT_POLICY", DbType.String, entity.PAPER_EXTRACT_POLICY);
                            Database.ExecuteNonQuery(insCmd, trans);
                        }
                    }
                    // The commit is the last step inside the transaction's using block. With an
                    // empty manifest it commits only the delete, which clears all links of the
                    // testing.
                    trans.Commit();
                }
            }
        }
    }
}

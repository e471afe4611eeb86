/*
 * Reads and writes rows of the CBT_TR_ASSESSMENT_PAPERS table, where each row carries PAPER,
 * ASSESSMENT and TESTING columns plus usage state, usage count and extraction data. It works
 * through the Enterprise Library Database exposed by the base class. Each single-table query is a
 * parameterized SQL string built with GetSqlStringCommand, filtered by TESTING alone, TESTING with
 * ASSESSMENT, or all three, and run through ExecuteReader, ExecuteScalar or ExecuteNonQuery.
 * Export methods hand back an open reader, while the Load methods drain the reader inside a using
 * block into lists or dictionaries. Bulk import goes to base-class helpers, passing the table name
 * and its field list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// Implements both the paper DAO interface and the record import interface, so one instance
    /// serves bulk import/export as well as per-row reads and updates; it keeps no state of its own
    /// beyond what the base class holds.
    /// </summary>
    public class EntLibMSSQLCBTTRAssessmentPaperDAO : EntLibMSSQLDAO, ICBTTRAssessmentPaperDAO, ICBTRecordImport
    {
        /// <summary>
        /// The connection string goes straight to the base class, which supplies the Database used
        /// by every method below.
        /// </summary>
        public EntLibMSSQLCBTTRAssessmentPaperDAO(string connectionString)
            : base(connectionString) 
        { }

        /// <summary>
        /// Row-by-row import: the reader's rows are written into CBT_TR_ASSESSMENT_PAPERS using the
        /// field list from TABLE_CBT_TR_ASSESSMENT_PAPERS; the returned int is whatever the base
        /// helper reports.
        /// </summary>
        public int ImportAssessmentPaperRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_ASSESSMENT_PAPERS", TABLE_CBT_TR_ASSESSMENT_PAPERS.GetFields());
        }

        /// <summary>
        /// Same table and field list as the per-row import, but handed to the base batch helper
        /// instead.
        /// </summary>
        public int ImportAssessmentPaperRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_ASSESSMENT_PAPERS", TABLE_CBT_TR_ASSESSMENT_PAPERS.GetFields());
        }      

        /// <summary>
        /// The reader is returned open and not wrapped in using, so the caller owns it and must
        /// dispose it to release the underlying connection resources.
        /// </summary>
        public IDataReader ExportAssessmentPaperRecordsByTesting(string testing)
        {
            string strSQLCommand = "select * from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Narrows the export to one assessment within the testing; like the other export, the
        /// caller must dispose the returned reader.
        /// </summary>
        public IDataReader ExportAssessmentPaperRecordsByAssessment(string testing, string assessment)
        {
            string strSQLCommand = "select * from CBT_TR_ASSESSMENT_PAPERS where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            // Parameters bind by name, so the order they are added need not match the order of
            // placeholders in the SQL text.
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return this.Database.ExecuteReader(cmd);
        }

        /// <summary>
        /// Removes every paper row of the testing, across all assessments; the return value is the
        /// number of rows deleted, 0 when none match.
        /// </summary>
        public int DeleteAssessmentPaperRecordsByTesting(string testing)
        {
            string strSQLCommand = "delete from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Inserts one row from the entity and returns the affected row count, normally 1.
        /// </summary>
        public int InsertTRAssessmentPaper(CBT_TR_ASSESSMENT_PAPER entity)
        {
            // CREATE_TIME is filled by the server's getdate(), so any creation time on the entity
            // is ignored and the database clock, not the caller's, is recorded.
            string strSQLCommand = "insert into CBT_TR_ASSESSMENT_PAPERS(PAPER,ASSESSMENT,TESTING,CREATE_TIME,USING_STATE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,USING_COUNT,EXTRACT_INFO,EXTRACT_POLICY) values(@PAPER,@ASSESSMENT,@TESTING,getdate(),@USING_STATE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@USING_COUNT,@EXTRACT_INFO,@EXTRACT_POLICY)";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, entity.PAPER);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, entity.TESTING);
            this.Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, entity.USING_STATE);
            // Both effective-time values pass through SQLValue.FromDateTime before binding, so
            // whatever conversion it applies happens to these two columns only.
            this.Database.AddInParameter(cmd, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
            this.Database.AddInParameter(cmd, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
            this.Database.AddInParameter(cmd, "USING_COUNT", DbType.Int32, entity.USING_COUNT);
            this.Database.AddInParameter(cmd, "EXTRACT_INFO", DbType.String, entity.EXTRACT_INFO);
            this.Database.AddInParameter(cmd, "EXTRACT_POLICY", DbType.String, entity.EXTRACT_POLICY);
            
            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Sets USING_STATE on the single paper identified by the three keys; returns the number of
        /// rows changed, so 0 means no row matched those keys.
        /// </summary>
        public int UpdateTRAssessmentPaperUsingStateByPaper(string testing, string assessment, string paper, int usingState)
        {
            string strSQLCommand = "update CBT_TR_ASSESSMENT_PAPERS set USING_STATE=@USING_STATE where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(cmd, "USING_STATE", DbType.Int32, usingState);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Deletes all papers of one assessment in one testing and returns how many rows went.
        /// </summary>
        public int DeleteTRAssessmentPapersByAssessment(string testing, string assessment)
        {
            string strSQLCommand = "delete from CBT_TR_ASSESSMENT_PAPERS where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Groups paper ids under their assessment for the testing.
        /// </summary>
        public Dictionary<string, List<string>> LoadTRAssessmentPaperRelasByTesting(string testing)
        {
            // No ORDER BY is given, so the order of papers inside each list follows whatever order
            // the server returns rows in.
            string strSQLCommand = "select PAPER,ASSESSMENT from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";
            
            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                Dictionary<string, List<string>> papersDic = new Dictionary<string, List<string>>();
                while (dataReader.Read())
                {
                    string assessment = SQLValue.GetString(dataReader["ASSESSMENT"]);
                    // The first row seen for an assessment creates its list; later rows append to
                    // it, so rows (P1,A1), (P2,A1), (P3,A2) yield A1 → [P1, P2] and A2 → [P3].
                    if (!papersDic.ContainsKey(assessment))
                        papersDic.Add(assessment, new List<string>());
                    papersDic[assessment].Add(SQLValue.GetString(dataReader["PAPER"]));
                }
                return papersDic;
            }
        }

        /// <summary>
        /// 更具testing找到paper的SID
        /// </summary>
        public List<string> LoadTRPaperSIDsByTesting(string testing)
        {
            // Returns the PAPER value of every row in the testing, across all assessments; a paper
            // listed under two assessments appears twice because the SQL has no DISTINCT.
            string strSQLCommand = "select PAPER from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                // The reader is consumed completely by the helper before the using block disposes
                // it, so the returned list doesn't depend on the reader staying open.
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "PAPER");
            }
        }              

        /// <summary>
        /// Paper ids limited to one assessment within the testing; an empty list results when
        /// nothing matches.
        /// </summary>
        public List<string> LoadTRPaperSIDsByAssessment(string testing, string assessment)
        {
            string strSQLCommand = "select PAPER from CBT_TR_ASSESSMENT_PAPERS where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(dataReader, "PAPER");
            }
        }

        /// <summary>
        /// Maps each paper in the assessment to its USING_COUNT.
        /// </summary>
        public Dictionary<string, int> LoadTRPaperUsingCountsByAssessment(string testing, string assessment)
        {
            string strSQLCommand = "select PAPER,USING_COUNT from CBT_TR_ASSESSMENT_PAPERS where ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                Dictionary<string, int> paperUsingCounts = new Dictionary<string, int>();
                while (dataReader.Read())
                {
                    // Dictionary.Add throws ArgumentException if the same PAPER value comes back
                    // twice, so this relies on at most one row per paper for a given testing and
                    // assessment.
                    paperUsingCounts.Add(SQLValue.GetString(dataReader["PAPER"]), SQLValue.GetInt(dataReader["USING_COUNT"]));
                }
                return paperUsingCounts;
            }
        }

        /// <summary>
        /// The increment runs in the database as USING_COUNT+1, so a count of 3 becomes 4 without
        /// the value being read into C# first; returns the number of rows updated.
        /// </summary>
        public int IncreateTRPaperUsingCount(string testing, string assessment, string paper)
        {
            string strSQLCommand = "update CBT_TR_ASSESSMENT_PAPERS set USING_COUNT=USING_COUNT+1 where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Reads one USING_STATE value for the three keys.
        /// </summary>
        public int LoadTRAssessmentPaperUsingStateByPaper(string testing, string assessment, string paper)
        {
            string strSQLCommand = "select USING_STATE from CBT_TR_ASSESSMENT_PAPERS where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            
            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            // ExecuteScalar takes the first column of the first row and gives null when no row
            // matches; the conversion of that result to int is left to SQLValue.GetInt.
            object returnValue = this.Database.ExecuteScalar(cmd);

            return SQLValue.GetInt(returnValue);
        }

        /// <summary>
        /// Reads the EXTRACT_INFO text of one paper; as with the state lookup, a missing row yields
        /// a null scalar that SQLValue.GetString converts.
        /// </summary>
        public string LoadTRAssessmentPaperExtractInfoByPaper(string testing, string assessment, string paper)
        {
            string strSQLCommand = "select EXTRACT_INFO from CBT_TR_ASSESSMENT_PAPERS where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            object returnValue = this.Database.ExecuteScalar(cmd);

            return SQLValue.GetString(returnValue);
        }

        /// <summary>
        /// Maps every paper of the testing to its EXTRACT_INFO.
        /// </summary>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractInfosByTesting(string testing)
        {
            string strSQLCommand = "select PAPER,EXTRACT_INFO from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                Dictionary<string, string> extractInfoDic = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractInfo = SQLValue.GetString(dataReader["EXTRACT_INFO"]);
                    // Because the filter is TESTING only, a paper that belongs to two assessments
                    // returns two rows and the second Add throws on the duplicate key.
                    extractInfoDic.Add(paper, extractInfo);
                }
                return extractInfoDic;
            }
        }

        /// <summary>
        /// Same mapping as the testing-wide version but limited to one assessment, so duplicate
        /// papers are only a concern within that assessment.
        /// </summary>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractInfosByAssessment(string testing, string assessment)
        {
            string strSQLCommand = "select PAPER,EXTRACT_INFO from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                Dictionary<string, string> extractInfoDic = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractInfo = SQLValue.GetString(dataReader["EXTRACT_INFO"]);
                    extractInfoDic.Add(paper, extractInfo);
                }
                return extractInfoDic;
            }
        }

        /// <summary>
        /// Builds full entities from every column of every row in the testing; the reader is closed
        /// once the entity helper returns.
        /// </summary>
        public List<CBT_TR_ASSESSMENT_PAPER> LoadTRAssessmentPapersByTesting(string testing)
        {
            string strSQLCommand = "select * from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                return CBT_TR_ASSESSMENT_PAPER.MakeAllFromDataReader(dataReader);
            }
        }

        /// <summary>
        /// Reads the EXTRACT_POLICY text of one paper, converting the scalar through
        /// SQLValue.GetString.
        /// </summary>
        public string LoadTRAssessmentPaperExtractPolicyByPaper(string testing, string assessment, string paper)
        {
            string strSQLCommand = "select EXTRACT_POLICY from CBT_TR_ASSESSMENT_PAPERS where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            object returnValue = this.Database.ExecuteScalar(cmd);

            return SQLValue.GetString(returnValue);
        }

        /// <summary>
        /// Maps every paper of the testing to its EXTRACT_POLICY; a paper present under several
        /// assessments makes Add throw on the repeated key.
        /// </summary>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractPolicysByTesting(string testing)
        {
            string strSQLCommand = "select PAPER,EXTRACT_POLICY from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                Dictionary<string, string> extractPolicyDic = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractPolicy = SQLValue.GetString(dataReader["EXTRACT_POLICY"]);
                    extractPolicyDic.Add(paper, extractPolicy);
                }
                return extractPolicyDic;
            }
        }

        /// <summary>
        /// Policy mapping limited to one assessment within the testing.
        /// </summary>
        public Dictionary<string, string> LoadTRAssessmentPaperExtractPolicysByAssessment(string testing, string assessment)
        {
            string strSQLCommand = "select PAPER,EXTRACT_POLICY from CBT_TR_ASSESSMENT_PAPERS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);

            using (IDataReader dataReader = this.Database.ExecuteReader(cmd))
            {
                Dictionary<string, string> extractPolicyDic = new Dictionary<string, string>();
                while (dataReader.Read())
                {
                    string paper = SQLValue.GetString(dataReader["PAPER"]);
                    string extractPolicy = SQLValue.GetString(dataReader["EXTRACT_POLICY"]);
                    extractPolicyDic.Add(paper, extractPolicy);
                }
                return extractPolicyDic;
            }
        }

        /// <summary>
        /// Overwrites EXTRACT_POLICY for one paper with the given content and returns rows
        /// affected, 0 if the keys match nothing.
        /// </summary>
        public int UpdateTRAssessmentPaperExtractPolicyByPaper(string testing, string assessment, string paper, string paperExtractPolicyContent)
        {
            string strSQLCommand = "update CBT_TR_ASSESSMENT_PAPERS set EXTRACT_POLICY=@EXTRACT_POLICY where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(cmd, "EXTRACT_POLICY", DbType.String, paperExtractPolicyContent);

            return this.Database.ExecuteNonQuery(cmd);
        }

        /// <summary>
        /// Overwrites EXTRACT_INFO for one paper; the same three-key filter as the policy update
        /// applies, and the row count is returned.
        /// </summary>
        public int UpdateTRAssessmentPaperExtractInfoByPaper(string testing, string assessment, string paper, string paperExtractInfoContent)
        {
            string strSQLCommand = "update CBT_TR_ASSESSMENT_PAPERS set EXTRACT_INFO=@EXTRACT_INFO where PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            DbCommand cmd = GetSqlStringCommand(this.Database, strSQLCommand);
            this.Database.AddInParameter(cmd, "PAPER", DbType.String, paper);
            this.Database.AddInParameter(cmd, "ASSESSMENT", DbType.String, assessment);
            this.Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            this.Database.AddInParameter(cmd, "EXTRACT_INFO", DbType.String, paperExtractInfoContent);

            return this.Database.ExecuteNonQuery(cmd);
        }
    }
}

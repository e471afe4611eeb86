/*
 * Stores and loads exam paper rows in WELSAVIO_CBT_TESTING_PAPERS, always scoped to one testing by
 * the TESTING column, and also reads the WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS link table.
 * Queries come in two widths: full rows that include the binary DATA_CONTENT, and narrower column
 * lists that leave it out. Lookups by several SIDs share two private helpers, which must number
 * the IN-list placeholders and their bound values identically. ImportPaperList combines a delete,
 * a call to InsertTestingPaper for each paper and a cleanup of orphaned links into one replace
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.Util;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using TelleRio.Biz.Model.Paper.Summary;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TelleRio.Biz.DataField;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    /// <summary>
    /// 考试考试试卷对象实体DAO（EntLib MSSQL实现)
    /// </summary>
    public class EntLibMSSQLNCRECBTTestingPaperDAO : EntLibMSSQLDAO, INCRECBTTestingPaperDAO
    {
        public EntLibMSSQLNCRECBTTestingPaperDAO(string connectionString)
            : base(connectionString)
        {
        }

        public int InsertTestingPaper(WELSAVIO_CBT_TESTING_PAPER entity)
        {
            // Both effective times pass through SQLValue.FromDateTime before binding, and
            // DATA_CONTENT is bound as Binary. ImportPaperList calls this method once per manifest
            // paper.
            string sql = "insert into WELSAVIO_CBT_TESTING_PAPERS(SID,TESTING,NAME,CODE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,DATA_CONTENT) values(@SID,@TESTING,@NAME,@CODE,@EFFECTIVE_BEGIN_TIME,@EFFECTIVE_END_TIME,@DATA_NAME,@DATA_CONTENT_USING_STATE,@DATA_CONTENT)";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd, "TESTING", DbType.String, entity.TESTING);
            Database.AddInParameter(cmd, "NAME", DbType.String, entity.NAME);
            Database.AddInParameter(cmd, "CODE", DbType.String, entity.CODE);
            Database.AddInParameter(cmd, "EFFECTIVE_BEGIN_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_BEGIN_TIME));
            Database.AddInParameter(cmd, "EFFECTIVE_END_TIME", DbType.DateTime, SQLValue.FromDateTime(entity.EFFECTIVE_END_TIME));
            Database.AddInParameter(cmd, "DATA_NAME", DbType.String, entity.DATA_NAME);
            Database.AddInParameter(cmd, "DATA_CONTENT_USING_STATE", DbType.String, entity.DATA_CONTENT_USING_STATE);
            Database.AddInParameter(cmd, "DATA_CONTENT", DbType.Binary, entity.DATA_CONTENT);
            return Database.ExecuteNonQuery(cmd);
        }

        public int UpdateTestingPaperDataContentBySID(string testing, string paperSID, byte[] dataContent)
        {
            // Replaces the content and, in the same statement, sets DATA_CONTENT_USING_STATE to
            // UsingState.EnableIntValue, so uploaded content is marked enabled. The match needs
            // both SID and TESTING, so a paper with the same SID under another testing is not
            // touched.
            string sql = "update WELSAVIO_CBT_TESTING_PAPERS set DATA_CONTENT=@DATA_CONTENT , DATA_CONTENT_USING_STATE=@DATA_CONTENT_USING_STATE where SID=@SID and TESTING=@TESTING";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, paperSID);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            Database.AddInParameter(cmd, "DATA_CONTENT", DbType.Binary, dataContent);
            Database.AddInParameter(cmd, "DATA_CONTENT_USING_STATE", DbType.Int32, UsingState.EnableIntValue);
            return Database.ExecuteNonQuery(cmd);
        }

        public WELSAVIO_CBT_TESTING_PAPER LoadTestingPaperBySID(string testing, string paperSID)
        {
            string sql = "select * from WELSAVIO_CBT_TESTING_PAPERS where SID=@SID and TESTING=@TESTING";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "SID", DbType.String, paperSID);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_PAPER.MakeFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersBySIDs(string testing, IEnumerable<string> paperSIDs)
        {
            // An empty input returns early because an empty IN () list is not valid SQL. The
            // sequence is enumerated three times (count, placeholders, values), so it must yield
            // the same items in the same order each time.
            if (paperSIDs.Count() == 0)
            {
                return new List<WELSAVIO_CBT_TESTING_PAPER>();
            }
            else
            {
                // For SIDs [a, b, c] the text ends in SID in (@SID0,@SID1,@SID2), and
                // AddSIDParameters binds SID0=a, SID1=b and SID2=c.
                string sql = "select * from WELSAVIO_CBT_TESTING_PAPERS where TESTING=@TESTING and SID in (" + FormatSIDParameters(paperSIDs) + ")";
                DbCommand cmd = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
                AddSIDParameters(cmd, paperSIDs);
                using (IDataReader reader = Database.ExecuteReader(cmd))
                {
                    return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(reader);
                }
            }
        }



        public List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersNoDataBySIDs(string testing, IEnumerable<string> paperSIDs)
        {
            if (paperSIDs.Count() == 0)
            {
                return new List<WELSAVIO_CBT_TESTING_PAPER>();
            }
            else
            {
                // DATA_CONTENT is left out of the select list, so the binary content is not
                // transferred. Every other column that InsertTestingPaper writes is read.
                string sql = "select SID,NAME,CODE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,"
                    +"DATA_CONTENT_USING_STATE,TESTING from WELSAVIO_CBT_TESTING_PAPERS where TESTING=@TESTING and SID in (" 
                    + FormatSIDParameters(paperSIDs) + ")";
                DbCommand cmd = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
                AddSIDParameters(cmd, paperSIDs);
                using (IDataReader reader = Database.ExecuteReader(cmd))
                {
                    return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(reader);
                }
            }
        }

        /// <summary>
        /// Builds only placeholder names from each item's position, so the SID values themselves
        /// never enter the SQL text.
        /// </summary>
        private static string FormatSIDParameters(IEnumerable<string> paperSIDs)
        {
            return string.Join(",", paperSIDs.Select((sid, index) => "@SID" + index));
        }

        /// <summary>
        /// Numbers the parameters with a counter that starts at 0 and follows enumeration order,
        /// which matches the Select index used by FormatSIDParameters. The names omit the @ sign,
        /// as the other AddInParameter calls here do.
        /// </summary>
        private void AddSIDParameters(DbCommand cmd, IEnumerable<string> paperSIDs)
        {
            int index = 0;
            foreach (string sid in paperSIDs)
            {
                Database.AddInParameter(cmd, "SID" + index, DbType.String, sid);
                index++;
            }
        }

        /// <summary>
        /// Papers linked to the assessment through WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS, with
        /// both tables filtered to the same session. Dates, state and content are not loaded.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_PAPER> LoadTestingPapersByAssessmentSID(string testingSID, string assessmentSID)
        {
            // The select list includes the effective dates and DATA_CONTENT_USING_STATE but not
            // DATA_CONTENT. @TESTING filters both the papers and the link rows, so a link from
            // another testing cannot bring in a paper.
            string sql = "select SID,NAME,CODE,DATA_NAME,TESTING,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_CONTENT_USING_STATE from WELSAVIO_CBT_TESTING_PAPERS where TESTING=@TESTING and SID "
                + "in (select paper from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING = @TESTING and TESTING_ASSESSMENT=@TESTING_ASSESSMENT)";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.AddInParameter(cmd, "TESTING_ASSESSMENT", DbType.String, assessmentSID);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(reader);
            }
        }

        public List<WELSAVIO_CBT_TESTING_PAPER> LoadPapersNoRelationAssessment(string testingSID)
        {
            // Finds the papers of this testing that no link row of the same testing refers to, for
            // example papers not yet assigned to any assessment.
            string sql = "select SID,NAME,CODE,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME,DATA_NAME,DATA_CONTENT_USING_STATE,TESTING from WELSAVIO_CBT_TESTING_PAPERS " +
                "where TESTING = @TESTING and SID not in (select paper from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING = @TESTING)";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(reader);
            }
        }

        public IEnumerable<WELSAVIO_CBT_TESTING_PAPER> LoadPapersByTesting(string testingSID)
        {
            // Reads the summary columns with no ORDER BY and without DATA_CONTENT. The list is
            // fully built before the reader is disposed, so the returned IEnumerable does not
            // depend on the open reader.
            string sql = "select SID,NAME,CODE,DATA_NAME,TESTING,EFFECTIVE_BEGIN_TIME,EFFECTIVE_END_TIME, DATA_NAME,DATA_CONTENT_USING_STATE,TESTING " + 
                " from WELSAVIO_CBT_TESTING_PAPERS where TESTING = @TESTING";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(reader);
            }
        }

        public IEnumerable<WELSAVIO_CBT_TESTING_PAPER> LoadPaperDatasByTesting(string testingSID)
        {
            // Unlike LoadPapersByTesting, this selects every column, including the binary content,
            // and sorts the rows by name.
            string sql = "select * from WELSAVIO_CBT_TESTING_PAPERS where TESTING = @TESTING order by name";
            DbCommand cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            using (IDataReader reader = Database.ExecuteReader(cmd))
            {
                return WELSAVIO_CBT_TESTING_PAPER.MakeAllFromDataReader(reader);
            }
        }

        /// <summary>
        /// isDelete decides what is cleared before inserting. When true, every paper of the testing
        /// is removed; when false, only the papers whose SIDs are in the manifest are removed, and
        /// papers outside the manifest stay.
        /// </summary>
        public void ImportPaperList(PaperSummaryManifest relation, string testingSID, bool isDelete)
        {
            string sql = String.Empty;
            DbCommand cmd = null;

            if (isDelete)
            {
                sql = "delete from WELSAVIO_CBT_TESTING_PAPERS where TESTING = @TESTING";
                cmd = GetSqlStringCommand(Database, sql);
                Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
                Database.ExecuteNonQuery(cmd);
            }
            else
            {
                foreach (PaperSummary d in relation.Papers)
                {
                    sql = "delete from WELSAVIO_CBT_TESTING_PAPERS where TESTING = @TESTING AND SID=@SID";
                    cmd = GetSqlStringCommand(Database, sql);
                    Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
                    Database.AddInParameter(cmd, "SID", DbType.String, d.SID);
                    Database.ExecuteNonQuery(cmd);
                }
            }

            // Every manifest paper is inserted again after the delete, so a re-import replaces an
            // existing row with the same SID instead of colliding with it.
            foreach (PaperSummary d in relation.Papers)
            {
                WELSAVIO_CBT_TESTING_PAPER entity = WELSAVIO_CBT_TESTING_PAPER.MakeFromPaperSummary(d, testingSID);
                InsertTestingPaper(entity);
            }
            // Removes links to papers that no longer exist. For example, with stored papers A and
            // C and a manifest of A and B: if isDelete is false, the table ends as A, B and C and
            // no links are removed. If it is true, the table ends as A and B, and the links to C
            // are deleted.
            sql = "delete from WELSAVIO_CBT_TESTING_ASSESSMENT_PAPERS where TESTING = @TESTING and PAPER not in(select sid from WELSAVIO_CBT_TESTING_PAPERS where TESTING = @TESTING)";
            cmd = GetSqlStringCommand(Database, sql);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testingSID);
            Database.ExecuteNonQuery(cmd);

        }             

    }
}

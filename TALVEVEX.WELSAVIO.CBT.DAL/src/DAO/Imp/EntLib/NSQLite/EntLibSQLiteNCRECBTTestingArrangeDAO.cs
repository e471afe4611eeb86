/*
 * Provides SQLite access to the WELSAVIO_CBT_TT_ARRAS table, where each row ties a candidate to a
 * session (TESTING_OPEN) and an assessment within one exam (TESTING). Inserts and deletes go
 * through ExecuteNonQueryBySql and return the row count it reports. Loads go through
 * ExecuteReaderBySql, with parameters bound in a callback, and the reader is disposed by its using
 * block once the rows are mapped. Every statement except the insert filters on TESTING, so every
 * delete and load is scoped to one exam.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using TelleRio.Biz.Model;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.DAL.Struct;
using TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBT.Model;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    /// <summary>
    /// Seat arrangements linking a candidate to an open session and an assessment within one exam.
    /// </summary>
    public class EntLibSQLiteNCRECBTTestingArrangeDAO : EntLibSQLiteDAO, INCRECBTTestingArrangeDAO
    {
        /// <summary>
        /// Hands the connection string to the base class, which supplies Database and the Execute
        /// helpers used below.
        /// </summary>
        public EntLibSQLiteNCRECBTTestingArrangeDAO(string connectionString)
            : base(connectionString)
        {
        }

        #region INCRECBTTestingArrangeDAO 成员

        /// <summary>
        /// Nothing here checks for an existing row, so uniqueness of candidate and session rests on
        /// the table itself.
        /// </summary>
        public int InsertTestingArrange(WELSAVIO_CBT_TESTING_ARRANGE entity)
        {
            // The column list and the placeholder list have the same order. Each parameter name
            // added below must match its placeholder without the @ sign.
            var sql = "insert into WELSAVIO_CBT_TT_ARRAS(TESTING_CANDIDATE,TESTING_OPEN,TESTING_ASSESSMENT,TESTING) values(@TESTING_CANDIDATE,@TESTING_OPEN,@TESTING_ASSESSMENT,@TESTING)";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "TESTING_CANDIDATE", DbType.String, entity.TESTING_CANDIDATE);
                        Database.AddInParameter(command, "TESTING_OPEN", DbType.String, entity.TESTING_OPEN);
                        // The assessment key is bound as Int32, while the candidate, session and
                        // exam keys are bound as strings.
                        Database.AddInParameter(command, "TESTING_ASSESSMENT", DbType.Int32, entity.TESTING_ASSESSMENT);
                        Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
                    });
        }

        /// <summary>
        /// Removes every arrangement of the exam in one statement.
        /// </summary>
        public int DeleteTestingArrangesByTesting(string testing)
        {
            // The count is the number of rows removed. It is zero when the exam has no
            // arrangements.
            var sql = "delete from WELSAVIO_CBT_TT_ARRAS where TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        /// <summary>
        /// All three values must match, so only that candidate's row in that session of that exam
        /// is removed.
        /// </summary>
        public int DeleteTestingArrange(string testing, string testingOpen, string testingCandidate)
        {
            // TESTING_ASSESSMENT is not in the filter. If one candidate has rows for two
            // assessments in the same session of the same exam, both rows are deleted and the
            // method returns 2.
            var sql = "delete from WELSAVIO_CBT_TT_ARRAS" +
                      " where TESTING_CANDIDATE=@TESTING_CANDIDATE and TESTING_OPEN=@TESTING_OPEN" +
                      " and TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql, command =>
                    {
                        Database.AddInParameter(command, "TESTING_CANDIDATE", DbType.String, testingCandidate);
                        Database.AddInParameter(command, "TESTING_OPEN", DbType.String, testingOpen);
                        Database.AddInParameter(command, "TESTING", DbType.String, testing);
                    });
        }

        /// <summary>
        /// Returns every arrangement of the exam across all sessions. The list is empty when none
        /// match.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_ARRANGE> LoadTestingArrangesByTesting(string testing)
        {
            var sql = "select * from WELSAVIO_CBT_TT_ARRAS where TESTING=@TESTING";
            using (var reader = ExecuteReaderBySql(sql,
                       command =>
                       {
                           // The parameter name comes from the field-name constant instead of a
                           // literal, so that constant must equal the TESTING placeholder in the
                           // statement.
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING, DbType.String, testing);
                       }))
            {
                // Every row is mapped before the using block ends, so the returned list stays
                // valid after the reader is closed.
                return WELSAVIO_CBT_TESTING_ARRANGE.MakeAllFromDataReader(reader);
            }            
        }

        /// <summary>
        /// Filters on both exam and session. A session SID is not assumed to be unique across
        /// exams.
        /// </summary>
        public List<WELSAVIO_CBT_TESTING_ARRANGE> LoadTestingArrangesByTestingOpen(string testing, string testingOpenSID)
        {
            var sql = "select * from WELSAVIO_CBT_TT_ARRAS where TESTING=@TESTING and TESTING_OPEN=@TESTING_OPEN";
            using (var reader = ExecuteReaderBySql(sql,
                       command =>
                       {
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING, DbType.String, testing);
                           // This constant must likewise equal the TESTING_OPEN placeholder, or
                           // the session filter has no bound value.
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_OPEN, DbType.String, testingOpenSID);
                       }))
            {
                return WELSAVIO_CBT_TESTING_ARRANGE.MakeAllFromDataReader(reader);
            }            
        }

        /// <summary>
        /// Selects only the candidate column, so the rows are read as a plain list of strings.
        /// </summary>
        public List<string> LoadTestingCandidateSIDsByTestingOpen(string testing, string testingOpenSID)
        {
            // The column name is built from the same constant that is read back at the return
            // below. Changing one without the other makes the read look up a column that is not in
            // the result.
            var sql = "select " + TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_CANDIDATE +
                        " from WELSAVIO_CBT_TT_ARRAS where TESTING=@TESTING and TESTING_OPEN=@TESTING_OPEN";
            using (var reader = ExecuteReaderBySql(sql,
                       command =>
                       {
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING, DbType.String, testing);
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_OPEN, DbType.String, testingOpenSID);
                       }))
            {
                // Each row contributes one candidate SID. A candidate with rows for several
                // assessments in the session appears once per row, because the select has no
                // distinct.
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_CANDIDATE);
            }
        }

        /// <summary>
        /// If a candidate has several rows in the exam, only the first one read is used and the
        /// rest are ignored.
        /// </summary>
        public string LoadTestingOpenSIDByCandidateSID(string testing, string candidateSID)
        {
            // The statement has no order by, so when a candidate has rows in several sessions of
            // the exam, it does not fix which session comes first.
            var sql = "select " + TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_OPEN +
                        " from WELSAVIO_CBT_TT_ARRAS where TESTING=@TESTING and TESTING_CANDIDATE=@TESTING_CANDIDATE";
            using (var reader = ExecuteReaderBySql(sql,
                       command =>
                       {
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING, DbType.String, testing);
                           Database.AddInParameter(command, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_CANDIDATE, DbType.String, candidateSID);
                       }))
            {
                // Only the session column of the first row is read. The choice of row depends on
                // the scan order SQLite uses.
                return SQLValue.MakeFieldFromDataReader<string>(reader, TABLE_WELSAVIO_CBT_TESTING_ARRANGES.FIELD_NAME_TESTING_OPEN);
            }
        }
        #endregion
    }
}

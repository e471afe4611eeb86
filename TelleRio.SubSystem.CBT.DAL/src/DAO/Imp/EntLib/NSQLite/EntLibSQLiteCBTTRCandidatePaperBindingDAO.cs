/*
 * Reads and writes rows of CBT_TR_CAND_PAPE_BINDS, which link a candidate, a paper, an assessment
 * and a testing. Each query or delete passes its SQL text and a callback to the base helpers
 * ExecuteNonQueryBySql, ExecuteReaderBySql or ExecuteScalarBySql. The callback adds the parameters
 * to the command. The import methods pass a reader and the field list from
 * TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS to the base import routines, either per record or in
 * batch. Statements that filter on several candidates build numbered placeholders with
 * FormatCandidatePlaceholders and bind them with AddCandidateParameters. Both must be given the
 * same list so the names line up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.Struct;
using System.Data.Common;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRCandidatePaperBindingDAO : EntLibSQLiteDAO, ICBTTRCandidatePaperBindingDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRCandidatePaperBindingDAO(String connectionString)
            : base(connectionString)
        {
        }

        #region ICBTTRCandidatePaperBindingDAO: record import/export
        /// <summary>
        /// Passes the source reader, the target table name and the column list to the base
        /// per-record import and returns whatever count that helper reports.
        /// </summary>
        public int ImportCandidatePaperBindingRecords(IDataReader dataReader)
        {
            return this.ImportRecordsForEach(
                dataReader, "CBT_TR_CAND_PAPE_BINDS",
                TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS.GetFields()
                );
        }

        /// <summary>
        /// Same table and field list as the per-record import; only the base routine differs, so
        /// both stay consistent if the field list changes.
        /// </summary>
        public int ImportCandidatePaperBindingRecordsForBatch(IDataReader dataReader)
        {
            return this.ImportRecordsForBatch(
                dataReader, "CBT_TR_CAND_PAPE_BINDS",
                TABLE_CBT_TR_CANDIDATE_PAPER_BINDINGS.GetFields()
                );
        }

        /// <summary>
        /// The reader is returned unread and still open; the caller owns it and has to dispose it,
        /// as LoadCandidatePaperBindingPapers does with its own reader.
        /// </summary>
        public IDataReader ExportCandidatePaperBindingRecordsByTesting(String testing)
        {
            String sql = "select * from CBT_TR_CAND_PAPE_BINDS where TESTING=@TESTING";
            return this.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public IDataReader ExportCandidatePaperBindingRecordsByCandidates(String testing, IEnumerable<String> candidates)
        {
            // The sequence is materialised once so that the placeholder count and the values bound
            // later come from the same enumeration; a lazy sequence enumerated twice could yield
            // different items.
            List<String> candidateList = candidates.ToList();
            // For three candidates the clause becomes "CANDIDATE in
            // (@CANDIDATE0,@CANDIDATE1,@CANDIDATE2)". This method has no early return, so an empty
            // list yields "in ()".
            String sql = "select * from CBT_TR_CAND_PAPE_BINDS where TESTING=@TESTING and CANDIDATE in ("
                + FormatCandidatePlaceholders(candidateList.Count)
                + ")";
            return this.ExecuteReaderBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.AddCandidateParameters(command, candidateList);
            });
        }

        /// <summary>
        /// Removes every binding of the given testing regardless of candidate, paper or assessment.
        /// </summary>
        public int DeleteCandidatePaperBindingRecordsByTesting(String testing)
        {
            string sql = "delete from CBT_TR_CAND_PAPE_BINDS where TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }
        #endregion

        #region ICBTTRCandidatePaperBindingDAO
        /// <summary>
        /// All four columns are bound as strings straight from the entity's properties; nothing is
        /// checked before the insert.
        /// </summary>
        public int InsertCandidatePaperBinding(CBT_TR_CANDIDATE_PAPER_BINDING entity)
        {
            string sql = "insert into CBT_TR_CAND_PAPE_BINDS(CANDIDATE,PAPER,ASSESSMENT,TESTING) values(@CANDIDATE,@PAPER,@ASSESSMENT,@TESTING)";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE", DbType.String, entity.CANDIDATE);
                this.Database.AddInParameter(command, "PAPER", DbType.String, entity.PAPER);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, entity.ASSESSMENT);
                this.Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
            });
        }

        /// <summary>
        /// Only rows matching all four values are deleted, so a candidate's other papers in the
        /// same assessment are kept.
        /// </summary>
        public int DeleteCandidatePaperBinding(String testing, String candidate, String assessment, String paper)
        {
            string sql = "delete from CBT_TR_CAND_PAPE_BINDS where CANDIDATE=@CANDIDATE and PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeleteCandidatePaperBindingsByCandidates(String testing, IEnumerable<String> candidateSIDs)
        {
            // An empty sequence returns 0 without touching the database. Count() and the later
            // ToList() each enumerate candidateSIDs, so the sequence is read twice.
            if (candidateSIDs.Count() == 0)
            {
                return 0;
            }

            // The list fixes the count used for the placeholders and the order in which
            // AddCandidateParameters binds the values.
            List<String> candidateList = candidateSIDs.ToList();
            string sql = "delete from CBT_TR_CAND_PAPE_BINDS where TESTING=@TESTING and CANDIDATE in ("
                + FormatCandidatePlaceholders(candidateList.Count) + ")";

            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.AddCandidateParameters(command, candidateList);
            });
        }

        private static String FormatCandidatePlaceholders(int count)
        {
            return String.Join(",", Enumerable.Range(0, count).Select(i => "@CANDIDATE" + i));
        }

        /// <summary>
        /// Binds candidates[i] to CANDIDATEi, matching the placeholder with the same index; the
        /// list must be the one whose Count was given to FormatCandidatePlaceholders, or names and
        /// values will not line up.
        /// </summary>
        private void AddCandidateParameters(DbCommand command, IList<String> candidates)
        {
            for (int i = 0; i < candidates.Count; i++)
            {
                this.Database.AddInParameter(command, "CANDIDATE" + i, DbType.String, candidates[i]);
            }
        }

        /// <summary>
        /// candidateQuery is pasted into the SQL text as it stands rather than bound, so it must be
        /// a complete subquery or value list that yields candidate values; only TESTING is a
        /// parameter.
        /// </summary>
        public Int32 DeleteCandidatePaperBindingsByCandidateQuery(String testing, String candidateQuery)
        {
            string sql = "delete from CBT_TR_CAND_PAPE_BINDS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + ")";

            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Deletes every paper binding of one candidate in one assessment of a testing, whatever
        /// the paper.
        /// </summary>
        public int DeleteCandidatePaperBindingsByCandidateAndAssessment(String candidate, String assessment, String testing)
        {
            string sql = "delete from CBT_TR_CAND_PAPE_BINDS where TESTING=@TESTING and ASSESSMENT=@ASSESSMENT and CANDIDATE=@CANDIDATE";
            return this.ExecuteNonQueryBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
            });
        }

        /// <summary>
        /// count(*) comes back as a boxed number whose type depends on the provider;
        /// Convert.ToInt32 turns it into Int32, giving 0 when nothing matches.
        /// </summary>
        public Int32 LoadCandidatePaperBindingCount(String testing, String candidate, String assessment, String paper)
        {
            string sql = "select count(*) from CBT_TR_CAND_PAPE_BINDS where CANDIDATE=@CANDIDATE and PAPER=@PAPER and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            return Convert.ToInt32(this.ExecuteScalarBySql(sql, command =>
            {
                this.Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                this.Database.AddInParameter(command, "PAPER", DbType.String, paper);
                this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
            }));
        }

        /// <summary>
        /// Returns the PAPER values bound to one candidate in one assessment of a testing; the list
        /// is empty when there are none.
        /// </summary>
        public List<String> LoadCandidatePaperBindingPapers(String testing, String candidate, String assessment)
        {
            string sql = "select PAPER from CBT_TR_CAND_PAPE_BINDS where CANDIDATE=@CANDIDATE and ASSESSMENT=@ASSESSMENT and TESTING=@TESTING";

            var dataReader = this.ExecuteReaderBySql(sql, command =>
                {
                    this.Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                    this.Database.AddInParameter(command, "ASSESSMENT", DbType.String, assessment);
                    this.Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }
            );

            // Disposing here closes the reader even if reading throws, because the caller never
            // sees this reader.
            using (dataReader)
            {
                // The list is fully built from the PAPER column before the using block ends, since
                // the reader is closed after that.
                return SQLValue.MakeFieldAllFromDataReader<String>(dataReader, "PAPER");
            }
        }
        #endregion
    }
}

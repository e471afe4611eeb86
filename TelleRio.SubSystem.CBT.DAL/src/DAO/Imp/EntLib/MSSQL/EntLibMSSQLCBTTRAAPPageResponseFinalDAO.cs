/*
 * Exports the final page responses and their answer entries from SQL Server, either for a whole
 * testing or only for the given candidates within it. Each export first refreshes a staging table
 * by truncating it and copying the whole final view into it, then opens a reader over the staging
 * rows, filtered by testing through nested subqueries. The staging tables hold one shared
 * snapshot, so any later export call truncates the rows an earlier call copied. Each method
 * returns the reader open, and the caller must read and dispose it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRAAPPageResponseFinalDAO : EntLibMSSQLDAO, ICBTTRAAPPageResponseFinalDAO
    {
        /// <summary>
        /// Only passes the connection string to the base class, which supplies Database and
        /// GetSqlStringCommand.
        /// </summary>
        public EntLibMSSQLCBTTRAAPPageResponseFinalDAO(string connectionString)
            : base(connectionString)
        {

        }

        public System.Data.IDataReader ExportPageResponseRecordsByTesting(string testing)
        {
            // The truncate and insert run as one batch, so the staging table holds exactly one
            // current copy of the view. The insert uses select *, so it relies on the staging
            // columns matching the view's columns in order.
            string sql = "truncate table CBT_TR_AAP_PAGE_RESPONSES_TEMP;insert into CBT_TR_AAP_PAGE_RESPONSES_TEMP select * from VIEW_CBT_TR_PAGE_RESPONSES_FINAL";
            System.Data.Common.DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            // This must finish before the select is issued so that the reader sees the refreshed
            // snapshot rather than stale rows.
            this.Database.ExecuteNonQuery(command);
            // Keeps only the rows whose paper belongs to the testing; the view itself is copied
            // unfiltered.
            sql = "select * from CBT_TR_AAP_PAGE_RESPONSES_TEMP where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING)";
            command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            return this.Database.ExecuteReader(command);
        }

        public System.Data.IDataReader ExportPageResponseRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            string sql = "truncate table CBT_TR_AAP_PAGE_RESPONSES_TEMP;insert into CBT_TR_AAP_PAGE_RESPONSES_TEMP select * from VIEW_CBT_TR_PAGE_RESPONSES_FINAL";
            System.Data.Common.DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.ExecuteNonQuery(command);
            // Candidates narrow the match through the chain session (created by the account) to
            // apply assessment (owned by the session) to paper. With no candidates the list
            // becomes "in (null)", which no value equals, so the reader comes back empty instead
            // of failing on an empty IN list.
            sql = "select * from CBT_TR_AAP_PAGE_RESPONSES_TEMP where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING and  APPLY_ASSESSMENT in (select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + "))))";
            command = this.GetSqlStringCommand(this.Database, sql);
            // A single TESTING parameter serves both places where the testing is compared.
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            return this.Database.ExecuteReader(command);
        }

        public System.Data.IDataReader ExportPageResponseEntryRecordsByTesting(string testing)
        {
            string sql = "truncate table CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP;insert into CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP select * from VIEW_CBT_TR_PAGE_RESPONSE_ENTRIES_FINAL";
            System.Data.Common.DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.ExecuteNonQuery(command);
            // Entries are matched through the live CBT_TR_AAP_PAGE_RESPONSES table, not through
            // the response staging table, so this export does not depend on the response export
            // having run first.
            sql = "select * from CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP where PAGE_RESPONSE in (select SID from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING))";
            command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            return this.Database.ExecuteReader(command);
        }

        public System.Data.IDataReader ExportPageResponseEntryRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            string sql = "truncate table CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP;insert into CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP select * from VIEW_CBT_TR_PAGE_RESPONSE_ENTRIES_FINAL";
            System.Data.Common.DbCommand command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.ExecuteNonQuery(command);
            // As with responses, an empty candidate list yields "in (null)" and therefore no rows.
            sql = "select * from CBT_TR_AAP_PAGE_RESPONSE_ENTRIES_TEMP where PAGE_RESPONSE in (select SID from CBT_TR_AAP_PAGE_RESPONSES where APPLY_ASSESSMENT_PAPER in (select SID from CBT_TR_APPLY_ASSESSMENT_PAPERS where TESTING=@TESTING and APPLY_ASSESSMENT in(select [SID] from CBT_TR_APPLY_ASSESSMENTS where [OWNER] in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@testing and [CREATE_ACCOUNT] in (" + (candidates.Any() ? SQLHelper.FormatParamsToString(candidates) : "null") + ")))))";
            command = this.GetSqlStringCommand(this.Database, sql);
            this.Database.AddInParameter(command, "TESTING", System.Data.DbType.String, testing);
            return this.Database.ExecuteReader(command);
        }
    }
}

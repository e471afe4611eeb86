/*
 * Provides SQL Server data access for the CBT_TR_SESSION_TRACES table through the Enterprise
 * Library Database object inherited from EntLibMSSQLDAO. It bulk-imports rows from a reader,
 * exports or deletes traces for a testing (optionally narrowed to candidate accounts), inserts
 * single traces, and loads traces by session. Candidate filters join through CBT_TR_SESSIONS on
 * TESTING and CREATE_ACCOUNT. They use numbered parameters that two private helpers build from one
 * list, so the placeholder text and the bound values line up by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Struct;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;


namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.MSSQL
{
    public class EntLibMSSQLCBTTRSessionTraceDAO : EntLibMSSQLDAO, ICBTTRSessionTraceDAO, ICBTRecordImport
    {
        #region 构造函数

        /// <summary>
        /// Only forwards the connection string; the Database used by every method comes from the
        /// base class.
        /// </summary>
        public EntLibMSSQLCBTTRSessionTraceDAO(string connectionString)
            : base(connectionString)
        {
        }

        #endregion

        #region ICBTTRSessionTraceDAO Members

        public int ImportSessionTraceRecords(IDataReader dataReader)
        {
            // The table name and column descriptors from TABLE_CBT_TR_SESSION_TRACES.GetFields()
            // are passed to the base import routine, which does the reading of dataReader.
            return ImportRecordsForEach(dataReader, "CBT_TR_SESSION_TRACES", TABLE_CBT_TR_SESSION_TRACES.GetFields());
        }

        public int ImportSessionTraceRecordsForBatch(IDataReader dataReader)
        {
            // Same inputs as ImportSessionTraceRecords but handed to the base batch import path
            // instead of the per-record one.
            return ImportRecordsForBatch(dataReader, "CBT_TR_SESSION_TRACES", TABLE_CBT_TR_SESSION_TRACES.GetFields());
        }

        public IDataReader ExportSessionTraceRecordsByTesting(string testing)
        {
            // Traces are not tied to a testing directly, so they are selected through the SID of
            // sessions whose TESTING matches.
            string query = "select * from CBT_TR_SESSION_TRACES where SESSION in (select SID from CBT_TR_SESSIONS where TESTING=@TESTING)";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            // The open reader is returned undisposed, so the caller owns it and must close it to
            // release the connection.
            return Database.ExecuteReader(cmd);
        }

        public IDataReader ExportSessionTraceRecordsByCandidates(string testing, IEnumerable<string> candidates)
        {
            // Materialized once so the placeholder string and the parameter loop enumerate the
            // same items in the same order.
            List<string> candidateList = candidates.ToList();
            // With an empty candidate list the helper yields "NULL", so the clause becomes IN
            // (NULL) and no rows are returned rather than a syntax error.
            string query = "select * from CBT_TR_SESSION_TRACES where SESSION in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + FormatCandidateParams(candidateList) + "))";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            AddCandidateParams(cmd, candidateList);
            return Database.ExecuteReader(cmd);
        }

        public int DeleteSessionTraceRecordsByTesting(string testing)
        {
            string query = "delete from CBT_TR_SESSION_TRACES where SESSION in (select SID from CBT_TR_SESSIONS where TESTING=@TESTING)";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(cmd);
        }

        public int InsertSessionTrace(CBT_TR_SESSION_TRACE entity)
        {
            string query = "insert into CBT_TR_SESSION_TRACES(SID,SESSION,SESSION_TOKEN,HOST) values(@SID,@SESSION,@SESSION_TOKEN,@HOST)";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "SID", DbType.String, entity.SID);
            Database.AddInParameter(cmd, "SESSION", DbType.String, entity.SESSION);
            Database.AddInParameter(cmd, "SESSION_TOKEN", DbType.String, entity.SESSION_TOKEN);
            Database.AddInParameter(cmd, "HOST", DbType.String, entity.HOST);
            return Database.ExecuteNonQuery(cmd);
        }

        public int DeleteSessionTracesByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            // An empty candidate set returns 0 without a database round trip.
            if (candidateSIDs.Count() == 0)
                return 0;

            List<string> candidateList = candidateSIDs.ToList();
            string query = "delete from CBT_TR_SESSION_TRACES where SESSION in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + FormatCandidateParams(candidateList) + "))";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            AddCandidateParams(cmd, candidateList);
            return Database.ExecuteNonQuery(cmd);
        }

        public int DeleteSessionTracesByCandidateQuery(string testing, string candidateQuery)
        {
            // candidateQuery is inserted as SQL text inside IN (...), so it must be a select or
            // list yielding CREATE_ACCOUNT values, and it can use the @TESTING parameter.
            string query = "delete from CBT_TR_SESSION_TRACES where SESSION in (select [SID] from CBT_TR_SESSIONS where [TESTING]=@TESTING and [CREATE_ACCOUNT] in (" + candidateQuery + "))";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "TESTING", DbType.String, testing);
            return Database.ExecuteNonQuery(cmd);
        }

        public List<CBT_TR_SESSION_TRACE> LoadSessionTracesBySessionSID(string sessionSID)
        {
            string query = "select * from CBT_TR_SESSION_TRACES where SESSION=@SESSION";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "SESSION", DbType.String, sessionSID);

            // The reader is fully consumed into a list before the using block disposes it, so the
            // result stays valid after the connection closes.
            using (IDataReader dr = Database.ExecuteReader(cmd))
            {
                return CBT_TR_SESSION_TRACE.MakeAllFromDataReader(dr);
            }
        }

        public CBT_TR_SESSION_TRACE LoadSessionTracesBySID(string sessionSID, string sessionTraceSID)
        {
            string query = "select * from CBT_TR_SESSION_TRACES where SESSION=@SESSION and SID=@SID";
            DbCommand cmd = GetSqlStringCommand(Database, query);
            Database.AddInParameter(cmd, "SESSION", DbType.String, sessionSID);
            Database.AddInParameter(cmd, "SID", DbType.String, sessionTraceSID);

            using (IDataReader dr = Database.ExecuteReader(cmd))
            {
                // Only the first matching row is read; null comes back when no trace matches both
                // SESSION and SID.
                return CBT_TR_SESSION_TRACE.MakeFromDataReader(dr);
            }
        }

        #endregion

        #region 参数辅助

        private static string FormatCandidateParams(List<string> candidates)
        {
            if (candidates.Count == 0)
                return "NULL";

            List<string> names = new List<string>();
            for (int index = 0; index < candidates.Count; index++)
            {
                names.Add("@CANDIDATE" + index);
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// Binds CANDIDATEn to candidates[n], mirroring the names FormatCandidateParams wrote into
        /// the SQL; both must iterate the same list in the same order.
        /// </summary>
        private void AddCandidateParams(DbCommand cmd, List<string> candidates)
        {
            for (int index = 0; index < candidates.Count; index++)
            {
                Database.AddInParameter(cmd, "CANDIDATE" + index, DbType.String, candidates[index]);
            }
        }

        #endregion
    }
}

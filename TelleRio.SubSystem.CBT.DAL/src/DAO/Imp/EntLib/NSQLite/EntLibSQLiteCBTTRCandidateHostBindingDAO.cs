/*
 * Reads and writes the SQLite table CBT_TR_CAND_HOST_BINDS, whose rows tie a candidate to a host
 * within one testing. Every statement goes through the base class helpers ExecuteReaderBySql,
 * ExecuteNonQueryBySql or ExecuteScalarBySql, and a delegate binds the named parameters onto the
 * command. Import hands an incoming reader to the base import routines together with this table's
 * field list. Export returns an open reader filtered by testing, and optionally by candidates.
 * Candidate lists become numbered parameters: FormatCandidateParamNames writes the placeholders
 * and AddCandidateParameters binds the values, so both must use the same prefix and count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;

using Microsoft.Practices.EnterpriseLibrary.Data;

using TelleRio.SubSystem.CBT.Exception;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.EntLib;
using TelleRio.SubSystem.CBT.DAL.Util;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Struct;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite
{
    public class EntLibSQLiteCBTTRCandidateHostBindingDAO : EntLibSQLiteDAO , ICBTTRCandidateHostBindingDAO, ICBTRecordImport
    {
        public EntLibSQLiteCBTTRCandidateHostBindingDAO(string connectionString)
            : base(connectionString)
        {

        }

        #region record export and import impl
        /// <summary>
        /// Imports row by row. ImportCandidateHostBindingRecordsForBatch below uses the same table
        /// name and field list but goes through the base batch import path.
        /// </summary>
        public int ImportCandidateHostBindingRecords(IDataReader dataReader)
        {
            return ImportRecordsForEach(dataReader, "CBT_TR_CAND_HOST_BINDS", TABLE_CBT_TR_CANDIDATE_HOST_BINDINGS.GetFields());
        }

        public int ImportCandidateHostBindingRecordsForBatch(IDataReader dataReader)
        {
            return ImportRecordsForBatch(dataReader, "CBT_TR_CAND_HOST_BINDS", TABLE_CBT_TR_CANDIDATE_HOST_BINDINGS.GetFields());
        }

        /// <summary>
        /// The returned reader is still open, so the caller owns it and must dispose it.
        /// </summary>
        public IDataReader ExportCandidateHostBindingRecordsByTesting(string testing)
        {
            string sql;
            sql = @"select * from CBT_TR_CAND_HOST_BINDS where TESTING=@TESTING";
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public IDataReader ExportCandidateHostBindingRecordsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {
            string sql;
            // The sequence is materialised once, so the placeholder count and the bound values
            // come from the same list.
            List<string> candidates = candidateSIDs.ToList();
            sql = @"select * from CBT_TR_CAND_HOST_BINDS where TESTING=@TESTING and CANDIDATE in (" + FormatCandidateParamNames(candidates.Count) + ")";
            return ExecuteReaderBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                AddCandidateParameters(command, candidates);
            });
        }

        private static string FormatCandidateParamNames(int count)
        {
            return string.Join(",", Enumerable.Range(0, count).Select(i => "@CANDIDATE" + i).ToArray());
        }

        private void AddCandidateParameters(DbCommand command, IList<string> candidates)
        {
            for (int i = 0; i < candidates.Count; i++)
            {
                // Value i is bound under the name CANDIDATE+i, which matches the @CANDIDATE+i
                // placeholder that FormatCandidateParamNames produced for the same index.
                Database.AddInParameter(command, "CANDIDATE" + i, DbType.String, candidates[i]);
            }
        }

        #endregion

        public int DeleteCandidateHostBindingRecordsByTesting(string testing)
        {
            string sql;
            sql = @"delete from CBT_TR_CAND_HOST_BINDS where TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int InsertCandidateHostBinding(CBT_TR_CANDIDATE_HOST_BINDING entity)
        {
            string sql;
            sql = @"insert into CBT_TR_CAND_HOST_BINDS(CANDIDATE,HOST,TESTING) values(@CANDIDATE,@HOST,@TESTING)";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "CANDIDATE", DbType.String, entity.CANDIDATE);
                Database.AddInParameter(command, "HOST", DbType.String, entity.HOST);
                Database.AddInParameter(command, "TESTING", DbType.String, entity.TESTING);
            });
        }

        public int DeleteCandidateHostBinding(string testing, string candidate, string host)
        {
            string sql;
            sql = @"delete from CBT_TR_CAND_HOST_BINDS where CANDIDATE=@CANDIDATE and HOST=@HOST and TESTING=@TESTING";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                Database.AddInParameter(command, "HOST", DbType.String, host);
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        public int DeleteCandidateHostBindingsByCandidates(string testing, IEnumerable<string> candidateSIDs)
        {            
            string sql;
            // An empty candidate list returns 0 affected rows without running SQL, so no statement
            // with an empty IN list is ever built.
            if (candidateSIDs.Count() == 0) { return 0; }
            List<string> candidates = candidateSIDs.ToList();
            sql = @"delete from CBT_TR_CAND_HOST_BINDS where TESTING=@TESTING and CANDIDATE in (" + FormatCandidateParamNames(candidates.Count) + ")";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
                AddCandidateParameters(command, candidates);
            });
        }

        public int DeleteCandidateHostBindingsByCandidateQuery(string testing, string candidateQuery)
        {
            string sql;
            // candidateQuery is spliced in as raw SQL text and must be a select that yields
            // candidate values. Only TESTING is bound as a parameter here.
            sql = @"delete from CBT_TR_CAND_HOST_BINDS where TESTING=@TESTING and CANDIDATE in (" + candidateQuery + ")";
            return ExecuteNonQueryBySql(sql, delegate(DbCommand command)
            {
                Database.AddInParameter(command, "TESTING", DbType.String, testing);
            });
        }

        /// <summary>
        /// Counts rows that match all three of candidate, host and testing, so 0 means no such
        /// binding exists. Convert.ToInt32 turns the scalar count into an int.
        /// </summary>
        public int LoadCandidateHostBindingCount(string testing , string candidate, string host)
        {
            return Convert.ToInt32(ExecuteScalarBySql(@"select count(*) from CBT_TR_CAND_HOST_BINDS where CANDIDATE=@CANDIDATE and HOST=@HOST and TESTING=@TESTING", delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                    Database.AddInParameter(command, "HOST", DbType.String, host);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }));
        }

        public List<string> LoadCandidateBindingHosts(string testing, string candidate)
        {
 
        	// The using block disposes the reader once the HOST values have been collected, so the
        	// list returned is detached from the connection.
        	using(var reader = ExecuteReaderBySql(@"select HOST from CBT_TR_CAND_HOST_BINDS where CANDIDATE=@CANDIDATE and TESTING=@TESTING", delegate(DbCommand command)
                {
                    Database.AddInParameter(command, "CANDIDATE", DbType.String, candidate);
                    Database.AddInParameter(command, "TESTING", DbType.String, testing);
                }))
            {
                return SQLValue.MakeFieldAllFromDataReader<string>(reader, "HOST");

            }
        }
    }
}

/*
 * Declares the session-trace data-access contract: bulk import and export through IDataReader,
 * export and delete by testing or by candidates, insert, and loads by session SID.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRSessionTraceDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportSessionTraceRecords(IDataReader dataReader);

        int ImportSessionTraceRecordsForBatch(IDataReader dataReader);

        IDataReader ExportSessionTraceRecordsByTesting(string testing);

        IDataReader ExportSessionTraceRecordsByCandidates(string testing, IEnumerable<string> candidates);

        int DeleteSessionTraceRecordsByTesting(string testing);

        int InsertSessionTrace(CBT_TR_SESSION_TRACE entity);

        int DeleteSessionTracesByCandidates(string testing, IEnumerable<string> candidateSIDs);

        /// <summary>
        /// The candidateQuery overload takes one string in place of a SID collection.
        /// </summary>
        int DeleteSessionTracesByCandidateQuery(string testing, string candidateQuery);

        List<CBT_TR_SESSION_TRACE> LoadSessionTracesBySessionSID(string sessionSID);

        /// <summary>
        /// Returns a single trace, identified by the session SID together with the trace SID.
        /// </summary>
        CBT_TR_SESSION_TRACE LoadSessionTracesBySID(string sessionSID, string sessionTraceSID);
    }
}

/*
 * Declares the session-action data-access contract: bulk import and export through IDataReader,
 * export and delete scoped by testing or by candidates, and loads by session SID or by session SID
 * plus trace SID.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    public interface ICBTTRSessionActionDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        int ImportSessionActionRecords(IDataReader dataReader);

        int ImportSessionActionRecordsForBatch(IDataReader dataReader);

        IDataReader ExportSessionActionRecordsByTesting(string testing);

        IDataReader ExportSessionActionRecordsByCandidates(string testing, IEnumerable<string> candidates);

        int DeleteSessionActionRecordsByTesting(string testing);

        int InsertSessionAction(CBT_TR_SESSION_ACTION entity);

        int DeleteSessionActionsByCandidates(string testing, IEnumerable<string> candidateSIDs);

        /// <summary>
        /// Candidates are selected either by a SID collection or by one candidateQuery string, the
        /// same pair the session and session-trace DAOs offer.
        /// </summary>
        int DeleteSessionActionsByCandidateQuery(string testing, string candidateQuery);

        List<CBT_TR_SESSION_ACTION> LoadSessionActionsBySessionSID(string sessionSID);

        List<CBT_TR_SESSION_ACTION> LoadSessionActionsByTraceSID(string sessionSID, string sessionTraceSID);
    }
}

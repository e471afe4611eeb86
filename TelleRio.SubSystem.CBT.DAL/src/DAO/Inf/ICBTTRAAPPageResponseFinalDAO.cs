/*
 * Export-only contract that returns readers for page responses and their entries, each filtered by
 * testing or by testing plus a candidate list; unlike the sibling contracts it has no import,
 * insert or delete members.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT TR AAP Page Response Final DAO
    /// </summary>
    public interface ICBTTRAAPPageResponseFinalDAO
    {
        IDataReader ExportPageResponseRecordsByTesting(string testing);
        IDataReader ExportPageResponseRecordsByCandidates(string testing, IEnumerable<string> candidates);
        IDataReader ExportPageResponseEntryRecordsByTesting(string testing);
        IDataReader ExportPageResponseEntryRecordsByCandidates(string testing, IEnumerable<string> candidates);
    }
}

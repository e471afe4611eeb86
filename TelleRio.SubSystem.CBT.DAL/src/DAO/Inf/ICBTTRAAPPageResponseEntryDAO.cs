/*
 * Contract for the entries inside page responses: import, export by testing in plain and
 * decryption forms, delete by testing or candidates, insert, and loads keyed by page response
 * SIDs, including counts and statistics. It extends ICBTRecordImport, and its last member returns
 * values of the business-model PaperResponse type rather than a DAL entity.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;
using TelleRio.Biz.Model.Paper.Response;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT TR AAP Page Response Entry DAO
    /// </summary>
    public interface ICBTTRAAPPageResponseEntryDAO : ICBTRecordImport
    {
        int ImportPageResponseEntryRecords(IDataReader dataReader);
        int ImportPageResponseEntryRecordsForBatch(IDataReader dataReader);
        IDataReader ExportPageResponseEntryRecordsByTesting(string testing);
        IDataReader ExportPageResponseEntryRecordsWithDecryptionByTesting(string testing);
        int DeletePageResponseEntryRecordsByTesting(string testing);
        int InsertPageResponseEntry(CBT_TR_AAP_PAGE_RESPONSE_ENTRY entity);
        int DeletePageResponseEntriesByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeletePageResponseEntriesByCandidateQuery(string testing, string candidateQuery);
        List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY> LoadPageResponseEntriesByPageResponseSID(string pageResponseSID);
        /// <summary>
        /// Batch form of the single-SID load above, grouping entity lists under string keys.
        /// </summary>
        Dictionary<string, List<CBT_TR_AAP_PAGE_RESPONSE_ENTRY>> LoadPageResponseEntriesByPageResponseSIDs(IEnumerable<string> pageResponseSIDs);
        /// <summary>
        /// Returns one int for the whole set of SIDs and the given answer state, not a per-SID
        /// breakdown.
        /// </summary>
        int LoadPageResponseEntryCountByPRSIDsAndAS(IEnumerable<string> pageResponseSIDs, int answerState);
        Dictionary<string, PageResponseEntryStatList> LoadPageResponseEntryStatsByPageResponseSIDs(IEnumerable<string> pageResponseSIDs);
        Dictionary<string, PaperResponse> GetDic_ApplyAssessmentPaperSID_PaperResponse(IEnumerable<string> applyAssessmentPaperSIDList);
    }
}

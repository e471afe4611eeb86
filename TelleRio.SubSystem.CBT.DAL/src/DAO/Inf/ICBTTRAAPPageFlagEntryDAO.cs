/*
 * Contract for page flag entries tied to an apply-assessment paper and page: import, export and
 * delete by testing or candidates, insert, state update, and loads by paper, by paper and one
 * page, or by paper and a set of pages. Unlike ICBTTRAAPPageDAO it extends ICBTRecordImport, so
 * callers can also reach the generic table-and-field import methods.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT TR AAP Page Flag Entry DAO
    /// </summary>
    public interface ICBTTRAAPPageFlagEntryDAO : ICBTRecordImport
    {
        int ImportPageFlagEntryRecords(IDataReader dataReader);
        int ImportPageFlagEntryRecordsForBatch(IDataReader dataReader);
        IDataReader ExportPageFlagEntryRecordsByTesting(string testing);
        IDataReader ExportPageFlagEntryRecordsByCandidates(string testing, IEnumerable<string> candidates);
        int DeletePageFlagEntryRecordsByTesting(string testing);
        int InsertPageFlagEntry(CBT_TR_AAP_PAGE_FLAG_ENTRY entity);
        int UpdatePageFlagEntryState(CBT_TR_AAP_PAGE_FLAG_ENTRY entity);
        int DeletePageFlagEntriesByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeletePageFlagEntriesByCandidateQuery(string testing, string candidateQuery);
        List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaper(string applyAssessmentPaperSID);
        List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaperAndPage(string applyAssessmentPaperSID, string pageSID);
        /// <summary>
        /// The set-of-pages variant of the single-page load above.
        /// </summary>
        List<CBT_TR_AAP_PAGE_FLAG_ENTRY> LoadPageFlagEntriesByApplyAssessmentPaperAndPages(string applyAssessmentPaperSID, IEnumerable<string> pageSIDs);
    }
}

/*
 * Contract for page responses of an apply-assessment paper: import, export and delete by testing
 * or candidates, insert, and loads of all responses or only final ones, as entities or as SID
 * lists, optionally narrowed to a set of pages. It also extends ICBTRecordImport, and unlike the
 * page flag contract it has no export by candidates.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT TR AAP Page Response DAO
    /// </summary>
    public interface ICBTTRAAPPageResponseDAO : ICBTRecordImport
    {
        int ImportPageResponseRecords(IDataReader dataReader);
        int ImportPageResponseRecordsForBatch(IDataReader dataReader);
        IDataReader ExportPageResponseRecordsByTesting(string testing);
        int DeletePageResponseRecordsByTesting(string testing);
        int InsertPageResponse(CBT_TR_AAP_PAGE_RESPONSE entity);
        int DeletePageResponsesByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeletePageResponsesByCandidateQuery(string testing, string candidateQuery);
        List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID);
        List<CBT_TR_AAP_PAGE_RESPONSE> LoadPageResponsesByApplyAssessmentPaperAndPages(string applyAssessmentPaperSID, IEnumerable<string> pages);
        /// <summary>
        /// Single-page form, returning one entity instead of a list.
        /// </summary>
        CBT_TR_AAP_PAGE_RESPONSE LoadFinalPageResponseByApplyAssessmentPaper(string applyAssessmentPaperSID, string pageSID);
        /// <summary>
        /// Overloaded with the paper-only version below; this one narrows to the given pages.
        /// </summary>
        List<CBT_TR_AAP_PAGE_RESPONSE> LoadFinalPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID, IEnumerable<string> pages);
        List<string> LoadFinalPageResponseSIDsByAAP(string applyAssessmentPaperSID);
        List<string> LoadFinalPageResponseSIDsByAAPAndPS(string applyAssessmentPaperSID, IEnumerable<string> pages);
        List<CBT_TR_AAP_PAGE_RESPONSE> LoadFinalPageResponsesByApplyAssessmentPaper(string applyAssessmentPaperSID);
        float LoadTotalDurationByApplyAssessmentPaper(string applyAssessmentPaperSID);
    }
}

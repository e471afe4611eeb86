/*
 * Declares data access for candidate unit result entries. It covers IDataReader import and export,
 * inserts of one entity or a list, deletes over the same scopes as the unit result DAO, and
 * loaders. The loaders return the ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase
 * wrapper, which the EntLib reader in this document implements. Those loaders can be narrowed by
 * testing, assessment and province, by candidate SIDs, by a paper result SID or by a unit result
 * SID.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMMKCandidateUnitResultEntryDAO
    {
        #region 4Import
        /// <summary>
        /// Takes an IDataReader for import, matching the reader-based import used by the unit
        /// result and paper result DAOs.
        /// </summary>
        int ImportMarkingCandidateUnitResultEntrys(IDataReader dataReader);
        int ImportMarkingCandidateUnitResultEntrysForBatch(IDataReader dataReader);
        IDataReader ExportMarkingCandidateUnitResultEntrysByTesting(string testing);
        IDataReader ExportMarkingCandidateUnitResultEntrysByCandidates(
            string testing, IEnumerable<string> candidates);

        #endregion

        #region 4Engine & Other

        int InsertMarkingCandidateUnitResultEntry(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY entity);
        /// <summary>
        /// The list overload uses IList. The WithoutTrans variant below has the same argument type
        /// and differs only by name.
        /// </summary>
        int InsertMarkingCandidateUnitResultEntry(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entityList);
        int InsertMarkingCandidateUnitResultEntriesWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT_ENTRY> entityList);

        int DeleteMarkingCandidateUnitResultEntriesByTesting(string testing);
        int DeleteMarkingCandidateUnitResultEntriesByCandidateQuery(string testing,
            string candidateQuery);
        int DeleteMarkingCandidateUnitResultEntriesByAssessment(string testing, string assessment);
        int DeleteMarkingCandidateUnitResultEntriesByAsseAndProvCode(string testing, string assessment, string provinceCode);
        int DeleteMarkingCandidateUnitResultEntriesByProvCode(string testing, string provinceCode);
        int DeleteMarkingCandidateUnitResultEntriesByAsseCodeAndProvCode(string testing,
            string assessmentCode, string provinceCode);
        /// <summary>
        /// Keyed by test code alone, with no testing scope.
        /// </summary>
        int DeleteMarkingCandidateUnitResultEntriesByCandidateTestCode(string testCode);
        
        // for marking
        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMarkingCandidateUnitResultEntries(
            string testingSID, string assessmentSID, string province);
        // for marking answer
        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMarkingCandidateUnitResultEntries(
            string testingSID, string assessmentSID, string province, int markMode);

        int DeleteMKCandidateUnitResultEntriesByCandidateSID(string candidateSID,
            string assessmentSID, string testingSID);
        /// <summary>
        /// Like the other candidate-SID deletes, this omits the assessment, so it spans the whole
        /// testing.
        /// </summary>
        int DeleteMKCandidateUnitResultEntriesByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string testingSID);

        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCandidateSID(
            string candidateSID, string assessmentSID, string testingSID);
        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID);
        /// <summary>
        /// Overload without assessmentSID, covering every assessment of the testing.
        /// </summary>
        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string testingSID);
        /// <summary>
        /// Narrows to entries under one candidate paper result.
        /// </summary>
        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCPRSID(
            string mkCandidatePaperResultSID);
        /// <summary>
        /// Narrows further, to entries under one candidate unit result.
        /// </summary>
        ViewNCRECBMMarkingCandidateUnitResultEntryEntityDataReaderBase LoadViewMKCandidateUnitResultEntriesByCURSID(
            string mkCandidateUnitResultSID);

        #endregion
    }
}

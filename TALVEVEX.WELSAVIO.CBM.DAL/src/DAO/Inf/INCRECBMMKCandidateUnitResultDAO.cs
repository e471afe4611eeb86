/*
 * Declares data access for candidate unit results. It covers import and export through
 * IDataReader, inserts of one entity or a list, deletes by testing, assessment, province,
 * candidate query, test code or candidate SIDs, and per-result score and answer-state updates.
 * Loaders return a NCRECBMMarkingCandidateUnitResultEntityDataReaderBase wrapper. The export
 * methods sit inside the 4Import region here, unlike in the paper result DAO.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMMKCandidateUnitResultDAO
    {
        #region 4Import

        int ImportMarkingCandidateUnitResults(IDataReader dataReader);
        int ImportMarkingCandidateUnitResultsForBatch(IDataReader dataReader);
        IDataReader ExportMarkingCandidateUnitResultsByTesting(string testing);
        IDataReader ExportMarkingCandidateUnitResultsByCandidates(string testing,
            IEnumerable<string> candidates);

        #endregion

        #region 4Engine & Other

        int InsertMarkingCandidateUnitResult(WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT entity);
        int InsertMarkingCandidateUnitResult(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entity);
        int InsertMarkingCandidateUnitResultsWithoutTrans(IList<WELSAVIO_CBM_MARKING_CANDIDATE_UNIT_RESULT> entityList);

        int DeleteMarkingCandidateUnitResultsByTesting(string testing);
        int DeleteMarkingCandidateUnitResultsByCandidateQuery(string testing,
            string candidateQuery);
        int DeleteMarkingCandidateUnitResultsByAssessment(string testing, string assessment);
        int DeleteMarkingCandidateUnitResultsByAsseAndProvCode(string testing, string assessment, string provinceCode);
        int DeleteMarkingCandidateUnitResultsByProvCode(string testing, string provinceCode);
        int DeleteMarkingCandidateUnitResultsByAsseCodeAndProvCode(string testing,
            string assessmentCode, string provinceCode);
        int DeleteMarkingCandidateUnitResultsByCandidateTestCode(string testCode);

        int DeleteMKCandidateUnitResultsByCandidateSID(string candidateSID,
            string assessmentSID, string testingSID);
        /// <summary>
        /// This parameter is named testing, while the matching paper result method calls it
        /// testingSID.
        /// </summary>
        int DeleteMKCandidateUnitResultsByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string testing);


        /// <summary>
        /// A unit result is addressed by the pair of candidatePaperResult and markingUnit rather
        /// than by its own SID. The new score is a float.
        /// </summary>
        int UpdateMarkingCandidateUnitResultScore(
            string candidatePaperResult, string markingUnit, float score);
        /// <summary>
        /// Uses the same pair key as the score update, but stores an int answer state.
        /// </summary>
        int UpdateMarkingCandidateUnitResultAsnwerState(
            string candidatePaperResult, string markingUnit, int answerState);

        
        /// <summary>
        /// Takes an extra int markMode that the paper result loader with the same scope does not
        /// have.
        /// </summary>
        NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMarkingCandidateUnitResults(
            string testing, string assessment, string provinceCode, int markMode);

        NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSID(
            string candidateSID, string assessmentSID, string testingSID);
        NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID);
        NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string testingSID);
        /// <summary>
        /// Loads the unit results under one candidate paper result SID, which links this DAO to the
        /// paper result DAO.
        /// </summary>
        NCRECBMMarkingCandidateUnitResultEntityDataReaderBase LoadMKCandidateUnitResultsByCPRSID(string mkCandidatePaperResultSID);

        #endregion

    }
}

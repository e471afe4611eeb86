/*
 * Declares data access for candidate paper results, in three groups. Export methods return an
 * IDataReader for a whole testing or for a set of candidates. Import methods take an IDataReader.
 * Engine methods insert, delete by several scopes, update topic numbers, count and load. Loaders
 * return a NCRECBMMarkingCandidatePaperResultEntityDataReaderBase wrapper rather than a list, so
 * callers read results one at a time from it.
 */
using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    public interface INCRECBMMKCandidatePaperResultDAO
    {
        #region 4Export

        IDataReader ExportCandidatePaperResult(string testing);
        /// <summary>
        /// Same export as above, narrowed to the given candidates collection within the testing.
        /// </summary>
        IDataReader ExportCandidatePaperResultByCandidates(string testing, IEnumerable<string> candidates);

        #endregion

        #region 4Import

        int ImportCandidatePaperResult(IDataReader dataReader);
        int ImportCandidatePaperResultForBatch(IDataReader dataReader);

        #endregion

        #region 4Engine & Other

        int InsertMarkingCandidatePaperResult(WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT entity);
        /// <summary>
        /// The list overload takes IList, so the caller supplies an indexable, counted collection.
        /// The single-entity overload above covers one row.
        /// </summary>
        int InsertMarkingCandidatePaperResult(IList<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entityList);
        /// <summary>
        /// Same argument type as the list overload. The two are told apart only by name, so check
        /// which one a caller needs before switching between them.
        /// </summary>
        int InsertMarkingCandidatePaperResultsWithoutTrans(
            IList<WELSAVIO_CBM_MARKING_CANDIDATE_PAPER_RESULT> entityList);

        /// <summary>
        /// Each KeyValuePair carries two strings. The parameter name orders them as result SID
        /// first and topic number second.
        /// </summary>
        int UpdateMKCPRTopicNosWithTrans(
            IEnumerable<KeyValuePair<string, string>> mkcprSID_topicNo_coll);

        int DeleteMarkingCandidatePaperResultsByCandidateQuery(string testing,
            string candidateQuery);
        int DeleteMarkingCandidatePaperResultsByTesting(string testing);
        int DeleteMarkingCandidatePaperResultsByAssessment(string testing, string assessment);
        int DeleteMarkingCandidatePaperResultsByAsseAndProvCode(string testing, string assessment, string provinceCode);
        int DeleteMarkingCandidatePaperResultsByProvCode(string testing, string provinceCode);
        int DeleteMarkingCandidatePaperResultsByAsseCodeAndProvCode(string testing,
            string assessmentCode, string provinceCode);
        /// <summary>
        /// The only delete here keyed by a test code alone, with no testing or assessment scope.
        /// </summary>
        int DeleteMarkingCandidatePaperResultsByCandidateTestCode(string testCode);

        int DeleteMKCandidatePaperResultsByCandidateSID(string candidateSID,
            string assessmentSID, string testingSID);
        /// <summary>
        /// Unlike the single-candidate delete above, this one has no assessment argument, so its
        /// scope is the testing only.
        /// </summary>
        int DeleteMKCandidatePaperResultsByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string testingSID);

        int LoadMarkingCandidatePaperResultCountByTesting(string testing);
        int LoadMarkingCandidatePaperResultCountByAssessment(string testing, string assessment);
        /// <summary>
        /// Returns a float rather than the int used by the counts and deletes, keyed by candidate,
        /// testing, assessment and paper together.
        /// </summary>
        float LoadMarkingCandidatePaperResultEmfsByPath(string candidate,
            string testing, string assessment, string paper);
        NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMarkingCandidatePaperResults(
            string testing, string assessment, string provinceCode);

        NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSID(
            string candidateSID, string assessmentSID, string testingSID);
        NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string assessmentSID, string testingSID);
        /// <summary>
        /// Overload without assessmentSID, so it covers all assessments of the testing, where the
        /// overload above narrows to one assessment.
        /// </summary>
        NCRECBMMarkingCandidatePaperResultEntityDataReaderBase LoadMKCandidatePaperResultsByCandidateSIDs(
            IEnumerable<string> candidateSIDs, string testingSID);

        int LoadMKCandidatePaperResultCountByCandidateSID(string candidateSID,
            string assessmentSID, string testingSID);

        // map: mkcpr sid ~ mkcpr header
        Dictionary<string, string> LoadMKCPRCandidatePaperMappingByAll();

        #endregion

    }
}

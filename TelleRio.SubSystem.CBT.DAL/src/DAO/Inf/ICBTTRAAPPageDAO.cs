/*
 * Contract for the AAP page table: importing rows from a reader one at a time or in batches,
 * exporting and deleting by testing or by candidates, inserting, and per paper-and-page duration
 * and final-response work. The SQL Server class in this document implements it, returning
 * affected-row counts from deletes, inserts and updates and open readers from exports.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBTTR AAP Page's DAO
    /// </summary>
    public interface ICBTTRAAPPageDAO
    {
        int ImportAAPPageRecords(IDataReader dataReader);
        int ImportAAPPageRecordsForBatch(IDataReader dataReader);
        IDataReader ExportAAPPageRecordsByTesting(string testing);
        IDataReader ExportAAPPageRecordsByCandidates(string testing, IEnumerable<string> candidates);
        int DeleteAAPPageRecordsByTesting(string testing);
        int InsertAAPPage(CBT_TR_AAP_PAGE entity);
        int DeleteAAPPagesByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeleteAAPPagesByCandidateQuery(string testing, string candidateQuery);
        int DeleteAAPPagesByAAP(string aapSID);
        /// <summary>
        /// Adds to the stored duration sum rather than replacing it.
        /// </summary>
        int IncreaseAAPPageDurationSum(string applyAssessmentPaper, string page, float duration);
        Dictionary<string, float> LoadAAPPageDurationSumsByApplyAssessmentPaper(string applyAssessmentPaper);
        float LoadTotalDurationSumByApplyAssessmentPaper(string applyAssessmentPaper);
        List<string> LoadPagesByApplyAssessmentPaper(string applyAssessmentPaper);
        int UpdateAAPPageResponseFinalByAAPAndPage(string aap, string page, string pageResponseFinal);
    }
}

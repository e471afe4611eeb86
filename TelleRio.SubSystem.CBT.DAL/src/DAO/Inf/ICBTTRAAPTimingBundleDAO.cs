/*
 * Contract for timing bundles of an apply-assessment paper and their progress: import, export and
 * delete of bundle records by testing or candidates, insert, load by paper, and progress update
 * and loads. It extends ICBTRecordImport; record-level members carry PaperResponseTimingBundle in
 * their names while entity-level ones say TimingBundle.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.DAO.Common;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBTTR AAP Timing Bundle's DAO
    /// </summary>
    public interface ICBTTRAAPTimingBundleDAO : ICBTRecordImport
    {
        int ImportPaperResponseTimingBundleRecords(IDataReader dataReader);
        int ImportPaperResponseTimingBundleRecordsForBatch(IDataReader dataReader);
        IDataReader ExportPaperResponseTimingBundleRecordsByTesting(string testing);
        IDataReader ExportPaperResponseTimingBundleRecordsByCandidates(string testing, IEnumerable<string> candidates);
        int DeletePaperResponseTimingBundleRecordsByTesting(string testing);
        int InsertTimingBundle(CBT_TR_AAP_TIMING_BUNDLE entity);
        int DeleteTimingBundlesByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeleteTimingBundlesByCandidateQuery(string testing, string candidateQuery);
        List<CBT_TR_AAP_TIMING_BUNDLE> LoadTimingBundlesByApplyAssessmentPaper(string applyAssessmentPaperSID);
        int UpdateTimingBundleProgress(CBT_TR_AAP_TIMING_BUNDLE_PROGRESS entity);
        /// <summary>
        /// Loads the progress of one bundle for one paper; the member below takes only the paper
        /// and returns a list.
        /// </summary>
        CBT_TR_AAP_TIMING_BUNDLE_PROGRESS LoadTimingBundleProgressByApplyAssessmentPaperAndTimingBundleSID(string applyAssessmentPaperSID, string timingBundleSID);
        List<CBT_TR_AAP_TIMING_BUNDLE_PROGRESS> LoadTimingBundleProgressByApplyAssessmentPaper(string applyAssessmentPaperSID);
    }
}

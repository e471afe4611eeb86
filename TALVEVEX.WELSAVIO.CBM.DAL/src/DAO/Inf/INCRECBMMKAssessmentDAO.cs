using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Data access for marking assessments (评卷场次): bulk import and export through data readers,
    /// per-record insert and delete, and lookups by SID or by testing.
    /// </summary>
    public interface INCRECBMMKAssessmentDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKAssessmentRecords(IDataReader dataReader);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKAssessmentRecordsForBatch(IDataReader dataReader);

        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKAssessmentRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trAssessmentSID"></param>
        /// <returns></returns>
        IDataReader ExportMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKAssessmentRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trAssessmentSID"></param>
        /// <returns></returns>
        int DeleteMKAssessmentRecordsByTRAssessmentSID(string trTestingSID, string trAssessmentSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <returns></returns>
        int LoadMKAssessmentRecordCountByAll();

        /// <summary>
        /// 批量插入评卷场次
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMarkingAssessment(WELSAVIO_CBM_MARKING_ASSESSMENT entity);

        /// <summary>
        /// Returns an affected-row count, so 0 means no assessment had that SID.
        /// </summary>
        int DeleteMarkingAssessmentBySID(string markingAssessmentSID);

        
        /// <summary>
        /// Loads a single assessment by its marking SID.
        /// </summary>
        WELSAVIO_CBM_MARKING_ASSESSMENT LoadMarkingAssessmentBySID(string markingAssessmentSID);

        /// <summary>
        /// The result is keyed by SID, so duplicate SIDs in the input collapse into one entry.
        /// </summary>
        Dictionary<string, WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentBySIDs(IEnumerable<string> markingAssessmentSIDs);

        /// <summary>
        /// Returns every assessment that belongs to the given testing.
        /// </summary>
        List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByTesting(string testing);

        /// <summary>
        /// Filters the assessments of a testing by whether manual marking data exists for them.
        /// </summary>
        List<WELSAVIO_CBM_MARKING_ASSESSMENT> LoadMarkingAssessmentsByManualExistState(string testing,
            bool manualExistState);
    }
}

using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Scoring standards for marking items, with the same TR testing and paper scoping as items.
    /// </summary>
    public interface INCRECBMMKItemStandardDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKItemStandardRecords(IDataReader dataReader);
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKItemStandardRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKItemStandardRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        IDataReader ExportMKItemStandardRecordsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKItemStandardRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int DeleteMKItemStandardRecordsByTRPaperSID(string trTestingSID, string trPaperSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int LoadMKItemStandardRecordCountByTRPaperSID(string trTestingSID, string trPaperSID);
        

        int InsertMarkingItemStandard(WELSAVIO_CBM_MARKING_ITEM_STANDARD entity);

        /// <summary>
        /// Scoped by TR testing and paper; the next method is scoped by marking paper SID.
        /// </summary>
        int DeleteMarkingItemStandardsByTRPaperSID(string trTestingSID, string trPaperSID);
        int DeleteMarkingItemStandardsByMKPaperSID(string mkPaperSID);
        List<WELSAVIO_CBM_MARKING_ITEM_STANDARD> LoadMarkingItemStandardsByMKPaperSID(string mkPaperSID);
        
        /// <summary>
        /// The outer key is a unit and the inner key further groups that unit's standards into
        /// lists.
        /// </summary>
        Dictionary<string, Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM_STANDARD>>>
            LoadMarkingItemStandardsByUnits(IEnumerable<string> units);
    }
}

using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Marking items: import and export scoped by TR testing and paper, plus insert, delete and
    /// load operations.
    /// </summary>
    public interface INCRECBMMKItemDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKItemRecords(IDataReader dataReader);
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKItemRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKItemRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        IDataReader ExportMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKItemRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int DeleteMKItemRecordsByTRPaperSID(string trTestingSID, string trPaperSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int LoadMKItemRecordCountByTRPaperSID(string trTestingSID, string trPaperSID);

        int InsertMarkingItem(WELSAVIO_CBM_MARKING_ITEM entity);

        /// <summary>
        /// Scoped by the TR testing and paper pair, while the next method is scoped by the marking
        /// paper SID.
        /// </summary>
        int DeleteMarkingItemsByTRPaperSID(string trTestingSID, string trPaperSID);
        int DeleteMarkingItemsByMKPaperSID(string mkPaperSID);
        List<WELSAVIO_CBM_MARKING_ITEM> LoadMarkingItemsByMKPaperSID(string mkPaperSID);
        
        /// <summary>
        /// Results are grouped by unit, one list per requested unit, so duplicate units collapse
        /// into one key.
        /// </summary>
        Dictionary<string, List<WELSAVIO_CBM_MARKING_ITEM>> LoadMarkingItemsByUnits(
            IEnumerable<string> units);
    }
}

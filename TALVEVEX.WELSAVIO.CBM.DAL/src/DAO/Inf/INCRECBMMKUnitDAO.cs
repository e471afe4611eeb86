using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Marking units (评卷单元): import and export scoped by TR testing and paper, plus insert, delete
    /// and load operations.
    /// </summary>
    public interface INCRECBMMKUnitDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKUnitRecords(IDataReader dataReader);
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKUnitRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKUnitRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        IDataReader ExportMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKUnitRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int DeleteMKUnitRecordsByTRPaperSID(string trTestingSID, string trPaperSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int LoadMKUnitRecordCountByTRPaperSID(string trTestingSID, string trPaperSID);
        
        /// <summary>
        /// 插入评卷单元
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMarkingUnit(WELSAVIO_CBM_MARKING_UNIT entity);
        /// <summary>
        /// 根据评卷科目删除评卷单元
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int DeleteMarkingUnitByTRPaperSID(string trTestingSID, string trPaperSID);
        /// <summary>
        /// Scoped by marking paper SID, unlike the TR-scoped delete above.
        /// </summary>
        int DeleteMarkingUnitByMKPaperSID(string mkPaperSID);
        /// <summary>
        /// 根据评卷单元SID加载评卷单元
        /// </summary>
        /// <param name="markingUnitSID"></param>
        /// <returns></returns>
        
        WELSAVIO_CBM_MARKING_UNIT LoadMarkingUnitBySID(string markingUnitSID);
        /// <summary>
        /// 根据评卷科目加载评卷单元
        /// </summary>
        /// <param name="markingPaperSID"></param>
        /// <returns></returns>
        List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByMarkingPaper(string markingPaperSID);
        /// <summary>
        /// 根据场次和科目加载评卷单元
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="paper"></param>
        /// <returns></returns>
        List<WELSAVIO_CBM_MARKING_UNIT> LoadMarkingUnitsByPaper(string testing, string paper);
        /// <summary>
        /// 根据评卷科目加载评卷单元SID列表
        /// </summary>
        /// <param name="markingPaperSID"></param>
        /// <returns></returns>
        List<string> LoadMarkingUnitSIDsByMarkingPaper(string markingPaperSID);
    }
}

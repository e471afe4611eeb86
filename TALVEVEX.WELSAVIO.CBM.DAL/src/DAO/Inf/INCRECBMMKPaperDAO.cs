using System.Collections.Generic;

using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using System.Data;
using System.Collections.Generic;

namespace TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf
{
    /// <summary>
    /// Marking papers (评卷科目): import and export scoped by TR testing and paper, plus CRUD
    /// operations and loads.
    /// </summary>
    public interface INCRECBMMKPaperDAO
    {
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKPaperRecords(IDataReader dataReader);
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        int ImportMKPaperRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// 4Export
        /// </summary>
        IDataReader ExportMKPaperRecords();
        /// <summary>
        /// 4Export
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        IDataReader ExportMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID);

        /// <summary>
        /// 4Import
        /// </summary>
        /// <returns></returns>
        int DeleteMKPaperRecords();
        /// <summary>
        /// 4Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int DeleteMKPaperRecordsByTRPaperSID(string trTestingSID, string trPaperSID);
        /// <summary>
        /// 4Engine And Import
        /// </summary>
        /// <param name="trTestingSID"></param>
        /// <param name="trPaperSID"></param>
        /// <returns></returns>
        int LoadMKPaperRecordCountByTRPaperSID(string trTestingSID, string trPaperSID);
        

        /// <summary>
        /// 批量插入评卷科目
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertMarkingPaper(WELSAVIO_CBM_MARKING_PAPER entity);
        /// <summary>
        /// 修改评卷科目
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int UpdateMarkingPaperBySID(WELSAVIO_CBM_MARKING_PAPER entity);
        /// <summary>
        /// 根据评卷科目SID删除评卷科目
        /// </summary>
        /// <param name="mkPaperSID"></param>
        /// <returns></returns>
        int DeleteMarkingPaperBySID(string mkPaperSID);
        /// <summary>
        /// 根据评卷科目SID加载评卷科目
        /// </summary>
        /// <param name="markingPaperSID"></param>
        /// <returns></returns>        
        WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperBySID(string markingPaperSID);
        /// <summary>
        /// 根据场次和科目加载评卷科目
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="paper"></param>
        /// <returns></returns>
        WELSAVIO_CBM_MARKING_PAPER LoadMarkingPaperByPaper(string testing, string paper);
        /// <summary>
        /// 根据场次加载评卷科目
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        List<WELSAVIO_CBM_MARKING_PAPER> LoadMarkingPapersByTesting(string testing);
        
        /// <summary>
        /// The lookup has no testing argument, so when several testings share the TR paper, only
        /// the first match is returned.
        /// </summary>
        WELSAVIO_CBM_MARKING_PAPER LoadFirstMKPaperByTRPaperSID(string trPaperSID);
    }
}

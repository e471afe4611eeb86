/*
 * Declares the data-access contract for candidate papers: bulk import, export and delete,
 * single-paper insert, using-state update, delete and load by SID, and a list for a candidate
 * within a testing. Bulk export and delete take no testing key.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRCandidatePaperDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入应考者所含试卷数据

        int ImportTRCandidatePaperRecords(IDataReader dataReader);
        int ImportTRCandidatePaperRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出应考者所含试卷数据

        /// <summary>
        /// Takes no arguments, so the export covers the table as a whole.
        /// </summary>
        IDataReader ExportTRCandidatePaperRecords();

        #endregion

        #region 删除应考者所含试卷数据

        /// <summary>
        /// Takes no filter, so every candidate paper record is in scope.
        /// </summary>
        int DeleteTRCandidatePaperRecords();

        #endregion

        #region 插入应考者所含试卷记录

        int InsertTRCandidatePaper(CBT_TR_CANDIDATE_PAPER entity);

        #endregion

        #region 更新应考者所含试卷记录

        int UpdateTRCandidatePaperUsingStateBySID(string candidatePaperSID, int usingState);

        #endregion

        #region 删除应考者所含试卷记录

        int DeleteTRCandidatePaperBySID(string candidatePaperSID);

        #endregion

        #region 查询应考者所含试卷记录

        CBT_TR_CANDIDATE_PAPER LoadTRCandidatePaperBySID(string candidatePaperSID);

        #endregion

        #region 查询应考者所含试卷记录（IEnumerable<>集合）

        /// <summary>
        /// Candidate comes before testing here; both are strings, so swapping them still compiles.
        /// </summary>
        List<CBT_TR_CANDIDATE_PAPER> LoadTRCandidatePapersByCandidate(string candidate, string testing);

        #endregion

    }
}

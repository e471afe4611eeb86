/*
 * Declares the data-access contract for items in a candidate paper: bulk import, export and
 * delete, single-item insert, using-state update, delete and load by SID, and a list by candidate
 * paper. Unlike the testing-scoped DAOs, its bulk export and delete take no testing key.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRCandidateItemDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入应考试卷所含试题数据

        int ImportTRCandidateItemRecords(IDataReader dataReader);
        int ImportTRCandidateItemRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出应考试卷所含试题数据

        /// <summary>
        /// Takes no arguments, so the export covers the table as a whole.
        /// </summary>
        IDataReader ExportTRCandidateItemRecords();

        #endregion

        #region 删除应考试卷所含试题数据

        /// <summary>
        /// Takes no filter, so every item record is in scope.
        /// </summary>
        int DeleteTRCandidateItemRecords();

        #endregion

        #region 插入应考试卷所含试题记录

        int InsertTRCandidateItem(CBT_TR_CANDIDATE_ITEM entity);
        
        #endregion

        #region 更新应考试卷所含试题记录

        int UpdateTRCandidateItemUsingStateBySID(string candidateItemSID, int usingState);

        #endregion

        #region 删除应考试卷所含试题记录
        
        int DeleteTRCandidateItemBySID(string candidateItemSID);

        #endregion

        #region 查询应考试卷所含试题记录

        CBT_TR_CANDIDATE_ITEM LoadTRCandidateItemBySID(string candidateItemSID);

        #endregion

        #region 查询应考试卷所含试题记录（IEnumerable<>集合）

        /// <summary>
        /// Lists items by the owning candidate paper SID; LoadTRCandidatePaperBySID in
        /// ICBTTRCandidatePaperDAO uses the same kind of key.
        /// </summary>
        List<CBT_TR_CANDIDATE_ITEM> LoadTRCandidateItemsByCandidatePaper(string candidatePaper);

        #endregion
    }
}

/*
 * Declares the data-access contract for binding candidates to papers within an assessment of a
 * testing. It covers bulk import, export and delete, and single-binding insert, delete and count
 * keyed by testing, candidate, assessment and paper. Bulk deletes take candidate SIDs, a candidate
 * query string, or a candidate and assessment pair.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRCandidatePaperBindingDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试所涉及的应考者应试卷绑定数据

        int ImportCandidatePaperBindingRecords(IDataReader dataReader);
        int ImportCandidatePaperBindingRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出测试所涉及的应考者应试卷绑定数据

        IDataReader ExportCandidatePaperBindingRecordsByTesting(string testing);
        IDataReader ExportCandidatePaperBindingRecordsByCandidates(string testing, IEnumerable<string> candidates);

        #endregion

        #region 删除测试所涉及的应考者应试卷绑定数据

        int DeleteCandidatePaperBindingRecordsByTesting(string testing);

        #endregion

        #region 插入测试所涉及的应考者应试卷绑定记录

        int InsertCandidatePaperBinding(CBT_TR_CANDIDATE_PAPER_BINDING entity);

        #endregion

        #region 删除测试所涉及的应考者应试卷绑定记录

        /// <summary>
        /// The single delete needs all four keys; any one left out would not name a unique binding.
        /// </summary>
        int DeleteCandidatePaperBinding(string testing, string candidate, string assessment, string paper);
        int DeleteCandidatePaperBindingsByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeleteCandidatePaperBindingsByCandidateQuery(string testing, string candidateQuery);
        /// <summary>
        /// Argument order differs from the other members: testing comes last, so a call with
        /// testing first still compiles with the keys misplaced.
        /// </summary>
        int DeleteCandidatePaperBindingsByCandidateAndAssessment(string candidate, string assessment, string testing);

        #endregion

        #region 查询测试所涉及的应考者应试卷绑定记录统计数

        /// <summary>
        /// Returns an int count for the four keys, usable as an existence check before
        /// InsertCandidatePaperBinding.
        /// </summary>
        int LoadCandidatePaperBindingCount(string testing, string candidate, string assessment, string paper);

        #endregion

        #region 查询测试所涉及的应考者绑定试卷

        /// <summary>
        /// Returns the paper keys bound to one candidate in one assessment.
        /// </summary>
        List<string> LoadCandidatePaperBindingPapers(string testing, string candidate, string assessment);

        #endregion

    }
}

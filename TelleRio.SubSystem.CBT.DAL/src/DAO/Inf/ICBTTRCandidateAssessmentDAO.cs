/*
 * Declares the data-access contract for the link between candidates and assessments in a testing.
 * It covers bulk import, export and delete, and single-link insert, update and delete keyed by
 * testing, candidate and assessment. Bulk deletes take either candidate SIDs or a candidate query
 * string. Lookups return link rows, assessment SIDs, scalar state values or, via
 * LoadAssessmentsByCandidate, the CBT_TR_ASSESSMENT entities themselves.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRCandidateAssessmentDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试所涉及的应考者及测评数据

        int ImportCandidateAssessmentRecords(IDataReader dataReader);
        int ImportCandidateAssessmentRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出测试所涉及的应考者及测评数据

        IDataReader ExportCandidateAssessmentRecordsByTesting(string testing);
        IDataReader ExportCandidateAssessmentRecordsByCandidates(string testing, IEnumerable<string> candidates);

        #endregion

        #region 删除测试所涉及的应考者及测评数据

        int DeleteCandidateAssessmentRecordsByTesting(string testing);

        #endregion

        #region 插入测试所涉及的应考者及测评的记录

        int InsertCandidateAssessment(CBT_TR_CANDIDATE_ASSESSMENT entity);

        #endregion

        #region 更新测试所涉及的应考者及测评的记录

        /// <summary>
        /// Using state and abend handling mode are written separately; the matching loads below
        /// read each one back for the same key triple.
        /// </summary>
        int UpdateCandidateAssessmentUsingState(string testing, string candidate, string assessment, int usingState);
        int UpdateCandidateAssessmentAbendHandlingMode(string testing, string candidate, string assessment, int abendHandlingMode);

        #endregion

        #region 删除测试所涉及的应考者及测评的记录

        /// <summary>
        /// The single-link delete needs all three keys, while the two bulk deletes remove every
        /// link for the chosen candidates.
        /// </summary>
        int DeleteCandidateAssessment(string testing, string candidate, string assessment);
        int DeleteCandidateAssessmentByCandidates(string testing, IEnumerable<string> candidates);
        int DeleteCandidateAssessmentByCandidateQuery(string testing, string candidateQuery);

        #endregion

        #region 查询测试所涉及的应考者及测评的记录（IEnumerable<>集合）

        /// <summary>
        /// Lists links from either side: all assessments for a candidate or all candidates for an
        /// assessment, within one testing.
        /// </summary>
        List<CBT_TR_CANDIDATE_ASSESSMENT> LoadCandidateAssessmentsByCandidate(string testing, string candidate);
        List<CBT_TR_CANDIDATE_ASSESSMENT> LoadCandidateAssessmentsByAssessment(string testing, string assessment);

        List<string> LoadAssessmentSIDsByCandidate(string testing, string candidate);

        /// <summary>
        /// Same as LoadAssessmentSIDsByCandidate but narrowed by a usingState int.
        /// </summary>
        List<string> LoadAssessmentSIDsByCandidateAndUsingState(string testing, string candidate, int usingState);

        #endregion

        #region 查询测试所涉及的应考者及测评的记录统计数

        int LoadCandidateAssessmentUsingState(string testing, string candidate, string assessment);
        int LoadCandidateAssessmentAbendHandlingMode(string testing, string candidate, string assessment);
        /// <summary>
        /// Returns an int count for the exact key triple, so a caller can check for an existing
        /// link before InsertCandidateAssessment.
        /// </summary>
        int LoadCandidateAssessmentCount(string testing, string candidate, string assessment);

        #endregion

        #region 查询某个应考者分配到的所有测评记录

        /// <summary>
        /// Returns assessment entities for one candidate rather than link rows or SIDs.
        /// </summary>
        List<CBT_TR_ASSESSMENT> LoadAssessmentsByCandidate(string testing, string candidate);

        #endregion

        #region 分配关系

        /// <summary>
        /// 加载应考者测验关联关系
        /// </summary>
        Dictionary<string, string> LoadCandidateAssessmentRels(string trTestingSID);

        #endregion

    }
}

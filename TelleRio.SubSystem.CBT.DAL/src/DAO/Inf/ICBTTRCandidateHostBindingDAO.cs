/*
 * Declares the data-access contract for binding candidates to hosts in a testing. It covers bulk
 * import, export and delete, and single-binding insert and delete. Bulk deletes take candidate
 * SIDs or a candidate query string. Lookups give a count for one candidate and host pair or the
 * list of hosts bound to a candidate.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRCandidateHostBindingDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试所涉及的应考者上机绑定数据

        int ImportCandidateHostBindingRecords(IDataReader dataReader);
        int ImportCandidateHostBindingRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出测试所涉及的应考者上机绑定数据

        IDataReader ExportCandidateHostBindingRecordsByTesting(string testing);
        IDataReader ExportCandidateHostBindingRecordsByCandidates(string testing, IEnumerable<string> candidateSIDs);

        #endregion

        #region 删除测试所涉及的应考者上机绑定数据

        int DeleteCandidateHostBindingRecordsByTesting(string testing);

        #endregion

        #region 插入测试所涉及的应考者上机绑定记录

        int InsertCandidateHostBinding(CBT_TR_CANDIDATE_HOST_BINDING entity);

        #endregion

        #region 删除测试所涉及的应考者上机绑定记录

        /// <summary>
        /// The single delete needs testing, candidate and host; the bulk forms remove every binding
        /// for the chosen candidates.
        /// </summary>
        int DeleteCandidateHostBinding(string testing, string candidate, string host);
        int DeleteCandidateHostBindingsByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeleteCandidateHostBindingsByCandidateQuery(string testing, string candidateQuery);

        #endregion

        #region 查询测试所涉及的应考者上机绑定记录统计数

        /// <summary>
        /// Returns an int count for the exact triple, usable as an existence check before
        /// InsertCandidateHostBinding.
        /// </summary>
        int LoadCandidateHostBindingCount(string testing, string candidate, string host);

        #endregion

        #region 查询测试所涉及的应考者绑定机器

        /// <summary>
        /// Returns host key strings for one candidate; a candidate can be bound to several hosts.
        /// </summary>
        List<string> LoadCandidateBindingHosts(string testing, string candidate);

        #endregion

    }
}

/*
 * Declares the data-access contract for apply-assessment records. It covers bulk transfer: import
 * from an IDataReader, export by testing or by candidate list, and delete by testing. It also
 * covers insert, load and field-level updates keyed by the apply-assessment SID, plus counts and
 * lists keyed by an owner and assessment pair. The same SID also keys the related process,
 * progress, last-submit-time and timing-sum values, so a SID from one lookup can be used with any
 * of those members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Implementations must also satisfy ICBTRecordImport, so the same object can be passed
    /// wherever that shared import contract is expected.
    /// </summary>
    public interface ICBTTRApplyAssessmentDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
	    {
	        #region 导入测试安排的应考测验数据

            /// <summary>
            /// Both import members consume an IDataReader and return an int; callers choose between
            /// this one and the ForBatch variant for a given reader.
            /// </summary>
            int ImportApplyAssessmentRecords(IDataReader dataReader);
            int ImportApplyAssessmentRecordsForBatch(IDataReader dataReader);

            #endregion

            #region 导出测试安排的应考测验数据

            /// <summary>
            /// Returns the same IDataReader type that the import members accept, so an export
            /// result has the right type to be passed to an import.
            /// </summary>
            IDataReader ExportApplyAssessmentRecordsByTesting(string testing);
            /// <summary>
            /// Takes the testing key alongside the candidate keys; an empty candidates sequence is
            /// passed through as is, with no special case at this level.
            /// </summary>
            IDataReader ExportApplyAssessmentRecordsByCandidates(string testing, IEnumerable<string> candidates);

            #endregion

            #region 删除测试实施的应考测验数据

            int DeleteApplyAssessmentRecordsByTesting(string testing);

            # endregion

            #region 插入测试安排的应考测验记录

            int InsertApplyAssessment(CBT_TR_APPLY_ASSESSMENT entity);
	
	        #endregion

	        #region 更新测试安排的应考测验记录

            /// <summary>
            /// Each update writes one field of the record named by the SID, so other fields are not
            /// supplied by the caller and are not part of the call.
            /// </summary>
            int UpdateApplyAssessmentUsingState(string applyAssessmentSID, int usingState);
            int UpdateApplyAssessmentTimingMaxDuration(string applyAssessmentSID, float timingMaxDuration);

            #endregion

            #region 删除测试安排的应考测验记录

            /// <summary>
            /// Two ways to pick the candidates whose records are removed: an explicit SID sequence,
            /// or a candidateQuery string such as the one returned by
            /// ICBTTRCandidateDAO.BuildCandidateQueryByRegionProvince.
            /// </summary>
            int DeleteApplyAssessmentsByCandidates(string testing, IEnumerable<string> candidateSIDs);
            int DeleteApplyAssessmentsByCandidateQuery(string testing, string candidateQuery);

            #endregion

            #region 查询测试实施的应考测验统计数

            /// <summary>
            /// The three counts share the owner and assessment pair; the second and third narrow it
            /// by a usingState or progressState int.
            /// </summary>
            int LoadApplyAssessmentCountByOwnerAndAssessment(string owner, string assessmentSID);
            int LoadApplyAssessmentCountByOwnerAndAssessmentAndUsingState(string owner, string assessmentSID, int usingState);
            int LoadApplyAssessmentCountByOwnerAndAssessmentAndProgressState(string owner, string assessmentSID, int progressState);

            /// <summary>
            /// Returns one SID string rather than an entity; that SID can feed
            /// LoadApplyAssessmentBySID or any SID-keyed update here.
            /// </summary>
            string LoadFirstApplyAssessmentSIDByOwnerAndAssessmentOrderByCRTime(string owner, string assessmentSID, int usingState);

            #endregion

            #region 查询测试实施的应考测验记录

            CBT_TR_APPLY_ASSESSMENT LoadApplyAssessmentBySID(string applyAssessmentSID);

            #endregion

            #region 查询测试实施的应考测验记录（IEnumerable<>集合）

            List<CBT_TR_APPLY_ASSESSMENT> LoadApplyAssessmentsByOwner(string owner);

            #endregion

            #region 查询测试实施的应考测验动态参数值

            float LoadApplyAssessmentTimingMaxDurationBySID(string applyAssessmentSID);

            #endregion

            #region 查询应考测验（实施情况）的关联测评

            string LoadAssessmentByApplyAssessmentSID(string applyAssessmentSID);

            #endregion

            #region 更新测试安排的候考测验过程记录

            /// <summary>
            /// Process records are written as a whole entity and read back by the apply-assessment
            /// SID with the load below.
            /// </summary>
            int UpdateApplyAssessmentProcess(CBT_TR_APPLY_ASSESSMENT_PROCESS entity);

            #endregion

            #region 查询测试安排的候考测验过程记录

            CBT_TR_APPLY_ASSESSMENT_PROCESS LoadApplyAssessmentProcessByApplyAssessmentSID(string applyAssessmentSID);

            #endregion

            #region 更新测试实施的应考测验进程记录

            /// <summary>
            /// Progress can be written as a whole entity or, via the next member, only its progress
            /// state; LoadApplyAssessmentProgressStateBySID reads that single value back.
            /// </summary>
            int UpdateApplyAssessmentProgress(CBT_TR_APPLY_ASSESSMENT_PROGRESS entity);
            int UpdateApplyAssessmentProgressState(string applyAssessmentSID, int progressState);

            #endregion

            #region 查询测试实施的应考测验进程记录

            CBT_TR_APPLY_ASSESSMENT_PROGRESS LoadApplyAssessmentProgressBySID(string applyAssessmentSID);

            #endregion

            #region 查询测试实施的应考测验进程状态

            int LoadApplyAssessmentProgressStateBySID(string applyAssessmentSID);

            #endregion

            #region 查询测试实施的应考测验进程记录（IEnumerable<>集合）

            /// <summary>
            /// Uses the same owner and assessment key pair as the counts above, returning the
            /// matching progress entities as a list.
            /// </summary>
            List<CBT_TR_APPLY_ASSESSMENT_PROGRESS> LoadApplyAssessmentProgressesByOwnerAndAssessment(string owner, string assessmentSID);
           
            #endregion

            #region 更新测试实施的应考测验最近提交时间

            int UpdateApplyAssessmentLastSubmitTimeBySID(string applyAssessmentSID, DateTime lastSubmitTime);

            #endregion

            #region 查询测试实施的应考测验最近提交时间

            DateTime LoadApplyAssessmentLastSubmitTimeBySID(string applyAssessmentSID);

            #endregion

            
            #region 更新测试安排的应考测验答题用时统计

            /// <summary>
            /// Update and Increase take identical arguments (an aa SID and a float), so the method
            /// name alone decides which behaviour a caller gets.
            /// </summary>
            int UpdateAATimingDurationSumByAA(string aaSID, float timingDurationSumValue);

            #endregion

            #region 累加测试安排的应考测验答题用时统计

            int IncreaseAATimingDurationSumByAA(string aaSID, float timingDurationSumValue);

            #endregion

            #region 查询测试安排的应考测验答题用时统计

            float LoadAATimingDurationSumByAA(string aaSID);

            #endregion
        }
}

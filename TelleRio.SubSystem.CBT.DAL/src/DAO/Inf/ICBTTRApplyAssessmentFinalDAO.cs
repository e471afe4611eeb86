/*
 * Declares only lookups of apply-assessment process records, keyed by owner and assessment, by
 * testing, assessment and province, by a candidate test code, or by a list of candidate SIDs. The
 * three dictionary members return many process records keyed by string, while the
 * owner-and-assessment lookup returns a single entity. Their parameter lists match the three
 * one-shot loads in ICBTTRApplyAssessmentPaperDAO.
 */
using System;
using System.Collections.Generic;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// 用于实现最终统计功能的DAO操作
    /// </summary>
    public interface ICBTTRApplyAssessmentFinalDAO
    {

        #region 查询测试实施的应考测验过程进程、过程记录

        CBT_TR_APPLY_ASSESSMENT_PROCESS LoadApplyAssessmentProcessByOwnerAndAssessment(string owner, string assessment);

        #endregion


        #region 查询测试实施各省级单位的应考测验过程记录及测试实施的应考测验过程记录

        Dictionary<String, CBT_TR_APPLY_ASSESSMENT_PROCESS> LoadApplyAssessmentProcessByProvinceAndAssessment(string trTestingSID, string trAssessmentSID, string dvProvince);

        #endregion

        #region 查询应考者及测试实施的应考测验过程记录

        Dictionary<String, CBT_TR_APPLY_ASSESSMENT_PROCESS> LoadApplyAssessmentProcessByCandidateTestCode(string candidateTestCode);

        #endregion

        #region 测试测试实施候考测试过程记录、过程进程批量化查询
        /// <summary>
        /// Batch form of the candidate lookups: one call takes a whole list of candidate SIDs.
        /// </summary>
        Dictionary<String, CBT_TR_APPLY_ASSESSMENT_PROCESS> LoadApplyAssessmentProcessByCandidateSidList(List<string> candidateSidList);
        #endregion
    }
}

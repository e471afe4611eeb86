namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// 用于实现得到实际操作DAO的工厂的接口
    /// </summary>
    public interface ICBTTRDAOFactory
    {
        #region 获取测试接收使用的DAO

        /// <summary>
        /// 获取执行通用SQL的DAO
        /// </summary>
        /// <returns>执行通用SQL的DAO</returns>
        ICommandExecuteDAO GetCommandExecuteDAO();

        /// <summary>
        /// 获取维护相关信息的DAO
        /// </summary>
        /// <returns>维护相关信息的DAO</returns>
        ICBTMaintainDAO GetCBTMaintainDAO();

        /// <summary>
        /// 获取记录测试安排缺省记录的DAO
        /// </summary>
        /// <returns>记录测试安排缺省记录的DAO</returns>
        ICBTTRSettingDAO GetCBTTRSettingDAO();

        /// <summary>
        /// 获取测试所涉及的考试的DAO
        /// </summary>
        /// <returns>测试所涉及的考试的DAO</returns>
        ICBTTRExamDAO GetCBTTRExamDAO();

        /// <summary>
        /// 获取测试所涉及的测试的DAO
        /// </summary>
        /// <returns>测试所涉及的测试的DAO</returns>
        ICBTTRTestingDAO GetCBTTRTestingDAO();

        /// <summary>
        /// 获取测试所涉及的测评的DAO
        /// </summary>
        /// <returns>测试所涉及的测评的DAO</returns>
        ICBTTRAssessmentDAO GetCBTTRAssessmentDAO();
        
        /// <summary>
        /// 获取测试所涉及的测评对应的试卷的DAO
        /// </summary>
        /// <returns>测试所涉及的测评对应的试卷的DAO</returns>
        ICBTTRAssessmentPaperDAO GetCBTTRAssessmentPaperDAO();
        
        /// <summary>
        /// 获取测试所涉及的试卷的DAO
        /// </summary>
        /// <returns>测试所涉及的试卷的DAO</returns>
        ICBTTRPaperDAO GetCBTTRPaperDAO();

        /// <summary>
        /// 获取测试所涉及的应考者的DAO
        /// </summary>
        /// <returns>测试所涉及的应考者的DAO</returns>
        ICBTTRCandidateDAO GetCBTTRCandidateDAO();

        /// <summary>
        /// 获取测试所涉及的应考者及测评的DAO
        /// </summary>
        /// <returns>测试所涉及的应考者及测评的DAO</returns>
        ICBTTRCandidateAssessmentDAO GetCBTTRCandidateAssessmentDAO();

        /// <summary>
        /// 获取测试所涉及的应考者应试卷绑定的DAO
        /// </summary>
        /// <returns>测试所涉及的应考者应试卷绑定的DAO</returns>
        ICBTTRCandidatePaperBindingDAO GetCBTTRCandidatePaperBindingDAO();

        /// <summary>
        /// 获取测试所涉及的应考者上机绑定的DAO
        /// </summary>
        /// <returns>测试所涉及的应考者上机绑定的DAO</returns>
        ICBTTRCandidateHostBindingDAO GetCBTTRCandidateHostBindingDAO();

        /// <summary>
        /// 获取测试所涉及的机器的DAO
        /// </summary>
        /// <returns>测试所涉及的机器的DAO</returns>
        ICBTTRHostDAO GetCBTTRHostDAO();
        #endregion

        #region 获取测试实施和应试使用的DAO

        /// <summary>
        /// 获取测试实施的应考者的测验进程的DAO
        /// </summary>
        /// <returns>测试实施的应考者的测验进程的DAO</returns>
        ICBTTRSessionDAO GetCBTTRSessionDAO();

        /// <summary>
        /// 获取测试实施的应考者的测验行为的DAO
        /// </summary>
        /// <returns>测试实施的应考者的测验行为的DAO</returns>
        ICBTTRSessionActionDAO GetCBTTRSessionActionDAO();

        /// <summary>
        /// 获取测试实施的应考者的测验轨迹的DAO
        /// </summary>
        /// <returns>测试实施的应考者的测验轨迹的DAO</returns>
        ICBTTRSessionTraceDAO GetCBTTRSessionTraceDAO();

        /// <summary>
        /// 获取测试安排的候考测验的DAO
        /// </summary>
        /// <returns>测试安排的候考测验的DAO</returns>
        ICBTTRApplyAssessmentDAO GetCBTTRApplyAssessmentDAO();

        /// <summary>
        /// 获取测试安排的候考测验最终统计的DAO
        /// </summary>
        /// <returns>测试安排的候考测验最终统计的DAO</returns>
        ICBTTRApplyAssessmentFinalDAO GetCBTTRApplyAssessmentFinalDAO();

        /// <summary>
        /// 获取测试安排的候考试卷的DAO
        /// </summary>
        /// <returns>测试安排的候考试卷的DAO</returns>
        ICBTTRApplyAssessmentPaperDAO GetCBTTRApplyAssessmentPaperDAO();

        /// <summary>
        /// 获取测试安排的候考测验的应考者作答包一次性缓存数据
        /// </summary>
        /// <returns>应考者作答包一次性缓存数据的DAO</returns>
        ICBTTRAAPTimingBundleDAO GetCBTTRAAPTimingBundleDAO();

        /// <summary>
        /// 获取测试安排的候考测验的应考者作答响应数据
        /// </summary>
        /// <returns>应考者作答响应数据的DAO</returns>
        ICBTTRAAPPageResponseDAO GetCBTTRAAPPageResponseDAO();

        /// <summary>
        /// 获取测试安排的候考测验的应考者作答选项条目数据
        /// </summary>
        /// <returns>应考者作答选项条目数据的DAO</returns>
        ICBTTRAAPPageResponseEntryDAO GetCBTTRAAPPageResponseEntryDAO();

        /// <summary>
        /// 获取测试安排的候考测验的应考者作答页面数据
        /// </summary>
        /// <returns>应考者作答页面数据的DAO</returns>
        ICBTTRAAPPageDAO GetCBTTRAAPPageDAO();

        /// <summary>
        /// 获取测试安排的候考测验的应考者作答页面标记条目数据
        /// </summary>
        /// <returns>应考者作答页面标记条目数据的DAO</returns>
        ICBTTRAAPPageFlagEntryDAO GetCBTTRAAPPageFlagEntryDAO();
        
        /// <summary>
        /// 获取测试安排的候考测验的应考者作答响应最终统计数据
        /// </summary>
        /// <returns>应考者作答响应最终统计数据的DAO</returns>
        ICBTTRAAPPageResponseFinalDAO GetCBTTRAAPPageResponseFinalDAO();
        /// <summary>
        /// 获取测试安排的候考测验的应考者作答选项条目解密数据
        /// </summary>
        /// <returns>解密表</returns>
        ICBTTRAAPPageResponseEntryDecryptionDAO GetCBTTRAAPPageResponseEntryDecryptionDAO();
        #endregion

        #region 获取资源、应考试卷、应考试题及键值使用的DAO

        /// <summary>
        /// The resource, candidate paper, candidate item and key-value DAOs come from the same
        /// factory as the rest.
        /// </summary>
        ICBTTRResourceDAO GetCBTTRResourceDAO();
        ICBTTRCandidatePaperDAO GetCBTTRCandidatePaperDAO();
        ICBTTRCandidateItemDAO GetCBTTRCandidateItemDAO();

        ICBTTRKeyValueDAO GetCBTTRKeyValueDAO();

        /// <summary>
        /// Returns the table name, for callers that build SQL against the candidate table directly.
        /// </summary>
        string GetCBTTRCandidateTableName();

        #endregion
    }
}

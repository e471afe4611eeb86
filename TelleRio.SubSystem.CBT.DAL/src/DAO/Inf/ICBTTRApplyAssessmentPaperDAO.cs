/*
 * Declares the data-access contract for the papers attached to an apply-assessment. It covers bulk
 * import, export and delete by testing, and single-paper insert and load. Three per-paper record
 * kinds (preprocess, extract and progress) can each be updated as an entity, loaded by paper SID,
 * or listed by apply-assessment SID. One-shot loads return preprocess and extract records together
 * for a province, a test code or a candidate list. A paper is found either by its own SID or by
 * the apply-assessment and paper SID pair, and the SID lookup lets callers switch between those
 * keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRApplyAssessmentPaperDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试实施的应考测验包含的应试卷数据

        /// <summary>
        /// Both import members consume an IDataReader and return an int; the ForBatch variant is
        /// the alternative entry point for the same reader type.
        /// </summary>
        int ImportApplyAssessmentPaperRecords(IDataReader dataReader);
        int ImportApplyAssessmentPaperRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出测试实施的应考测验包含的应试卷数据

        /// <summary>
        /// Export returns the IDataReader type the import members accept; the candidate variant
        /// also takes the testing key.
        /// </summary>
        IDataReader ExportApplyAssessmentPaperRecordsByTesting(string testing);
        IDataReader ExportApplyAssessmentPaperRecordsByCandidates(string testing, IEnumerable<string> candidates);

        #endregion

        #region 删除测试实施的应考测验的应试卷数据

        int DeleteApplyAssessmentPaperRecordsByTesting(string testing);

        #endregion

        #region 插入测试实施的应考测验的应试卷记录

        int InsertApplyAssessmentPaper(CBT_TR_APPLY_ASSESSMENT_PAPER entity);

        #endregion

        #region 查询测试实施的应考测验的应试卷统计数

        /// <summary>
        /// Counts papers for an apply-assessment and paper pair, narrowed by a usingState int.
        /// </summary>
        int LoadApplyAssessmentPaperCountByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID, int usingState);

        #endregion

        #region 删除测试实施的应考测验的应试卷记录

        /// <summary>
        /// Candidates are chosen either by an explicit SID sequence or by a candidateQuery string,
        /// matching the pair of delete members in ICBTTRApplyAssessmentDAO.
        /// </summary>
        int DeleteApplyAssessmentPapersByCandidates(string testing, IEnumerable<string> candidateSIDs);
        int DeleteApplyAssessmentPapersByCandidateQuery(string testing, string candidateQuery);

        #endregion

        #region 查询测试安排的候考测验应试卷记录

        CBT_TR_APPLY_ASSESSMENT_PAPER LoadApplyAssessmentPaperBySID(string applyAssessmentPaperSID);

        #endregion

        #region 查询测试实施的候考应试卷记录（多条件）

        /// <summary>
        /// Takes the same key pair as the next member: this one returns the whole entity, the next
        /// only its SID string.
        /// </summary>
        CBT_TR_APPLY_ASSESSMENT_PAPER LoadApplyAssessmentPaperByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID);

        #endregion

        #region 查询测试实施的候考应试卷SID

        string LoadApplyAssessmentPaperSIDByApplyAssessmentAndPaper(string applyAssessmentSID, string paperSID);

        #endregion

        #region 查询测试安排的候考测验应试卷记录（IEnumberable<>集合）

        /// <summary>
        /// The list of SIDs can drive the per-paper loads below without materialising full paper
        /// entities first.
        /// </summary>
        List<CBT_TR_APPLY_ASSESSMENT_PAPER> LoadApplyAssessmentPapersByApplyAssessment(string applyAssessmentSID);
        List<String> LoadApplyAssessmentPaperSIDsByApplyAssessment(string applyAssessmentSID);

        #endregion

        #region 更新测试实施的应考应试卷预处理记录

        /// <summary>
        /// Preprocess, extract and progress records each follow the same pattern: update with an
        /// entity, load one by apply-assessment-paper SID, and list all for an apply-assessment
        /// SID.
        /// </summary>
        int UpdateApplyAssessmentPaperPreprocess(CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS entity);

        #endregion

        #region 查询测试安排的候考测验应试卷预处理记录

        CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS LoadApplyAssessmentPaperPreprocessBySID(string applyAssessmentPaperSID);

        #endregion

        #region 查询测试实施的应考测验包含的应试卷预处理记录（IEnumberable<>集合）

        List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS> LoadApplyAssessmentPaperPreprocessesByApplyAssessment(string applyAssessmentSID);

        #endregion

        #region 更新测试实施的应考应试卷处理记录

        int UpdateApplyAssessmentPaperExtract(CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT entity);

        #endregion

        #region 查询测试安排的候考测验应试卷处理记录

        CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT LoadApplyAssessmentPaperExtractBySID(string applyAssessmentPaperSID);

        #endregion

        #region 查询测试实施的应考测验应试卷处理记录（IEnumberable<>集合）

        List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT> LoadApplyAssessmentPaperExtractsByApplyAssessment(string applyAssessmentSID);

        #endregion

        #region 计算测试实施的应考测验应试卷处理记录AAP_RESULT_INTERACTION_COUNT

        /// <summary>
        /// Returns an int for one paper SID instead of the full extract entity loaded by
        /// LoadApplyAssessmentPaperExtractBySID.
        /// </summary>
        int LoadAAPExtrRsltInteractionCountBySID(string applyAssessmentPaperSID);
        #endregion

        #region 更新测试实施的应考测验应试卷作答记录

        int UpdateApplyAssessmentPaperProgress(CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS entity);

        #endregion

        #region 查询测试实施的应考测验应试卷作答记录

        CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS LoadApplyAssessmentPaperProgressBySID(string applyAssessmentPaperSID);

        #endregion

        #region 查询测试实施的应考测验包含的应试卷作答记录（IEnumberable<>集合）

        List<CBT_TR_APPLY_ASSESSMENT_PAPER_PROGRESS> LoadApplyAssessmentPaperProgressesByApplyAssessment(string applyAssessmentSID);

        #endregion

        #region 测试实施入围生所有作答记录，一次性加载
        /// <summary>
        /// The Key dictionary holds lists of preprocess records and the Value dictionary holds
        /// lists of extract records, both string-keyed and both filled by one call; the parameters
        /// match LoadApplyAssessmentProcessByProvinceAndAssessment.
        /// </summary>
        KeyValuePair<Dictionary<String, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<String, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByProvinceAndAssessment(string trTestingSID, string trAssessmentSID, string dvProvince);
        #endregion

        #region 测试实施应考者所有作答记录，一次性加载
        /// <summary>
        /// Same pair-of-dictionaries shape as the province load, selected by a single candidate
        /// test code.
        /// </summary>
        KeyValuePair<Dictionary<String, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<String, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByCandidateTestCode(string candidateTestCode);
        #endregion

        #region 测试实施应考者所有
        /// <summary>
        /// Same shape again, selected by a list of candidate SIDs in one call.
        /// </summary>
        KeyValuePair<Dictionary<String, List<CBT_TR_APPLY_ASSESSMENT_PAPER_PREPROCESS>>, Dictionary<String, List<CBT_TR_APPLY_ASSESSMENT_PAPER_EXTRACT>>> LoadApplyAssessmentProcessAndExtractByCandidateSidList(List<string> candidateSidList);
        #endregion

        #region 更新测试实施的应考测验应试卷显示设置

        /// <summary>
        /// The section-sheet setting is stored and returned as a plain string keyed by the aap SID;
        /// the load below reads back what this writes.
        /// </summary>
        int UpdateAAPUISectionSheetSettingByAAP(string aap, string uiSectionSheetSetting);

        #endregion

        #region 查询测试实施的应考测验应试卷显示设置

        string LoadAAPUISectionSheetSettingByAAP(string aap);

        #endregion

    }
}

/*
 * Declares the data-access contract for the papers linked to each assessment in a testing. It
 * covers bulk import, export and delete, and single-link insert, using-state update and delete.
 * Per-paper members take a testing, assessment and paper triple; collection members return SID
 * lists or string-keyed dictionaries. Each paper carries an extract info string and an extract
 * policy string, and both have per-paper loads, per-testing and per-assessment dictionary loads,
 * and per-paper update members.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRAssessmentPaperDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试所涉及测评对应的试卷数据

        int ImportAssessmentPaperRecords(IDataReader dataReader);
        int ImportAssessmentPaperRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出测试所涉及测评对应的试卷数据

        IDataReader ExportAssessmentPaperRecordsByTesting(string testing);
        /// <summary>
        /// Narrows the testing-wide export to one assessment, returning the same IDataReader type
        /// that the import members accept.
        /// </summary>
        IDataReader ExportAssessmentPaperRecordsByAssessment(string testing, string assessment);

        #endregion

        #region 删除测试所涉及测评对应的试卷数据

        int DeleteAssessmentPaperRecordsByTesting(string testing);

        #endregion

        #region 插入测试所涉及测评对应的试卷记录

        int InsertTRAssessmentPaper(CBT_TR_ASSESSMENT_PAPER entity);

        #endregion

        #region 更新测试所涉及测评对应的试卷记录

        /// <summary>
        /// Paper-level state needs all three keys; LoadTRAssessmentPaperUsingStateByPaper reads it
        /// back with the same triple.
        /// </summary>
        int UpdateTRAssessmentPaperUsingStateByPaper(string testing, string assessment, string paper, int usingState);

        #endregion

        #region 删除测试所涉及测评对应的试卷记录

        /// <summary>
        /// Deletes by testing and assessment, so every paper link of that assessment is in scope,
        /// not a single paper.
        /// </summary>
        int DeleteTRAssessmentPapersByAssessment(string testing, string assessment);

        #endregion

        #region 查询测试所涉及测评对应的试卷记录（已被占用）Dictionary<Assessment, List<Papers>>

        /// <summary>
        /// Returns, per string key, a list of string values for the whole testing in one call.
        /// </summary>
        Dictionary<string, List<string>> LoadTRAssessmentPaperRelasByTesting(string testing);

        #endregion

        #region 查询测试所涉及测评对应的试卷记录（IEnumberable<>集合）

        List<string> LoadTRPaperSIDsByTesting(string testing);
        List<string> LoadTRPaperSIDsByAssessment(string testing, string assessment);

        #endregion

        #region 查询测试所涉及测评对应的试卷使用数量统计

        /// <summary>
        /// Returns an int per string key for one assessment; IncreateTRPaperUsingCount takes the
        /// full triple to target a single paper.
        /// </summary>
        Dictionary<string, int> LoadTRPaperUsingCountsByAssessment(string testing, string assessment);
        int IncreateTRPaperUsingCount(string testing, string assessment, string paper);

        int LoadTRAssessmentPaperUsingStateByPaper(string testing, string assessment, string paper);

        #endregion

        #region 查询测试所涉及测评试卷包含的处理内容信息

        /// <summary>
        /// The per-paper load returns one string; the two dictionary loads return many such strings
        /// keyed by string for a testing or an assessment.
        /// </summary>
        string LoadTRAssessmentPaperExtractInfoByPaper(string testing, string assessment, string paper);
        Dictionary<string, string> LoadTRAssessmentPaperExtractInfosByTesting(string testing);
        Dictionary<string, string> LoadTRAssessmentPaperExtractInfosByAssessment(string testing, string assessment);
        List<CBT_TR_ASSESSMENT_PAPER> LoadTRAssessmentPapersByTesting(string testing);

        #endregion

        #region 查询测试所涉及测评试卷包含的处理策略包

        /// <summary>
        /// The policy members mirror the info members: a per-paper load plus per-testing and
        /// per-assessment dictionaries.
        /// </summary>
        string LoadTRAssessmentPaperExtractPolicyByPaper(string testing, string assessment,
            string paper);

        Dictionary<string, string> LoadTRAssessmentPaperExtractPolicysByTesting(string testing);

        Dictionary<string, string> LoadTRAssessmentPaperExtractPolicysByAssessment(string testing, string assessment);

        #endregion

        #region 更新测试所涉及测评试卷包含的处理策略包（xml格式）

        /// <summary>
        /// Both updates replace one string column for the paper triple; callers pass the full
        /// content, not a delta.
        /// </summary>
        int UpdateTRAssessmentPaperExtractPolicyByPaper(string testing, string assessment,
            string paper, string paperExtractPolicyContent);

        int UpdateTRAssessmentPaperExtractInfoByPaper(string testing, string assessment,
            string paper, string paperExtractInfoContent);
        
        #endregion

    }
}

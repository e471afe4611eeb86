/*
 * Declares the data-access contract for assessments within a testing. It covers bulk import,
 * export and delete, and single-record insert, update, delete and load. Every single-record member
 * takes the testing key together with the assessment SID, and the collection loads return lists,
 * SID lists or dictionaries. Settings records have their own update and load members keyed by the
 * same pair.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRAssessmentDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试所涉及的测评数据

        int ImportAssessmentRecords(IDataReader dataReader);
        int ImportAssessmentRecordsForBatch(IDataReader dataReader);

        #endregion

        #region 导出测试所涉及的测评数据

        IDataReader ExportAssessmentRecordsByTesting(string testing);
        /// <summary>
        /// The single-assessment export needs the testing key as well as the SID, unlike the
        /// SID-only members of ICBTTRApplyAssessmentDAO.
        /// </summary>
        IDataReader ExportAssessmentRecordsBySID(string testing, string assessmentSID);

        #endregion

        #region 删除测试所涉及的测评数据

        int DeleteAssessmentRecordsByTesting(string testing);

        #endregion

        #region 插入测试所涉及的测评记录

        int InsertTRAssessment(CBT_TR_ASSESSMENT entity);

        #endregion

        #region 更新测试所涉及的测评记录

        /// <summary>
        /// The usingState written here is read back with LoadTRAssessmentUsingStateBySID.
        /// </summary>
        int UpdateTRAssessmentUsingStateBySID(string testing, string assessmentSID, int usingState);

        #endregion

        #region 删除测试所涉及的测评记录

        int DeleteTRAssessmentBySID(string testing, string assessmentSID);

        #endregion

        #region 查询测试所涉及的测评记录

        CBT_TR_ASSESSMENT LoadTRAssessmentBySID(string testing, string assessmentSID);

        #endregion

        #region 查询测试所涉及的测评记录（IEnumerable<>集合）

        /// <summary>
        /// Returns a dictionary keyed by string for the requested SIDs within one testing.
        /// </summary>
        Dictionary<string, CBT_TR_ASSESSMENT> LoadTRAssessmentsBySIDs(string testing, IEnumerable<string> assessmentSIDs);
        List<CBT_TR_ASSESSMENT> LoadTRAssessmentsByTesting(string testing);
        /// <summary>
        /// Filters across many testings by one usingState and groups the result into a list per
        /// string key.
        /// </summary>
        Dictionary<string, List<CBT_TR_ASSESSMENT>> LoadTRAssessmentsByUsingStateGPByTestings(int usingState, IEnumerable<string> testings);

        List<string> LoadTRAssessmentSIDsByTesting(string testing);

        #endregion

        #region 查询测试所涉及的测评统计数

        /// <summary>
        /// Counts assessments with a given name inside one testing, returning an int.
        /// </summary>
        int LoadTRAssessmentCountByAssessmentName(string testing, string assessmentName);

        int LoadTRAssessmentUsingStateBySID(string testing, string assessmentSID);

        #endregion

        #region 查询测试所涉及的测评动态参数值

        /// <summary>
        /// Returns a single float for the testing and assessment pair without loading the whole
        /// entity.
        /// </summary>
        float LoadTRAssessmentTimingMaxDurationBySID(string testing, string assessmentSID);

        #endregion

        #region 更新测试所涉及的测评缺省设置记录

        int UpdateTRAssessmentSetting(CBT_TR_ASSESSMENT_SETTING entity);

        #endregion

        #region 查询测试所涉及的测评缺省设置记录

        /// <summary>
        /// Reads back the setting entity written by UpdateTRAssessmentSetting, keyed by testing and
        /// assessment SID.
        /// </summary>
        CBT_TR_ASSESSMENT_SETTING LoadTRAssessmentSettingBySID(string testing, string assessmentSID);

        #endregion
    }
}

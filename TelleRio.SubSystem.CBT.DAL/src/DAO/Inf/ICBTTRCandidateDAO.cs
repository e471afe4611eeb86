/*
 * Declares the data-access contract for candidates in a testing. Import, export and insert each
 * come in a variant with photo data and one without, and photo bytes have their own update and
 * load members. Lookups work by SID, by SID list, by test code or by filter text. Several of them
 * return CBTTestingRunCandidateEntityDataReaderBase instead of entity lists. Two builder members
 * return candidate query strings, a type that fits the candidateQuery parameters of the delete
 * members here and in the related DAOs.
 */
using System.Collections.Generic;
using System.Data;
using TelleRio.SubSystem.CBT.DAL.Entity;

namespace TelleRio.SubSystem.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// CBT中使用的TR表的DAO操作接口
    /// </summary>
    public interface ICBTTRCandidateDAO : TelleRio.SubSystem.CBT.DAL.DAO.Common.ICBTRecordImport
    {
        #region 导入测试所涉及的应考者数据

        int ImportCandidateRecords(IDataReader dataReader);
        int ImportCandidateRecordsForBatch(IDataReader dataReader);
        /// <summary>
        /// A third import path for readers that do not carry photo data.
        /// </summary>
        int ImportCandidateRecordsWithoutPhotoDataContent(IDataReader dataReader);

        #endregion

        #region 导出测试所涉及的应考者数据

        IDataReader ExportCandidateRecordsByTesting(string testing);
        IDataReader ExportCandidateRecordsByCandidates(string testing, IEnumerable<string> candidateSIDs);
        /// <summary>
        /// Export counterpart of ImportCandidateRecordsWithoutPhotoDataContent.
        /// </summary>
        IDataReader ExportCandidateRecordsWithoutPhotoDataContentByTesting(string testing);

        #endregion

        #region 删除测试所涉及的应考者数据

        int DeleteCandidateRecordsByTesting(string testing);

        #endregion

        #region 查询应考者表中最后一条记录

        /// <summary>
        /// Takes no testing key; it returns a single entity chosen across the whole table.
        /// </summary>
        CBT_TR_CANDIDATE LoadTop1Candidate();

        #endregion

        #region 插入测试所涉及的应考者记录

        int InsertCandidate(CBT_TR_CANDIDATE entity);
        int InsertCandidateWithoutPhotoDataContent(CBT_TR_CANDIDATE entity);

        #endregion

        #region 更新测试所涉及的应考者的照片数据内容

        /// <summary>
        /// Photo bytes are written apart from the rest of the record, so
        /// InsertCandidateWithoutPhotoDataContent can be followed by this update; note the SID
        /// comes before the testing key.
        /// </summary>
        int UpdateCandidatePhotoDataContentBySID(string candidateSID, string testing, byte[] photoDataContent);

        #endregion

        #region 删除测试所涉及的应考者记录

        /// <summary>
        /// Deletes candidates by whole testing, by SID sequence or by a candidateQuery string such
        /// as the builders below return.
        /// </summary>
        int DeleteCandidatesByTesting(string testing);
        int DeleteCandidatesBySIDs(string testing, IEnumerable<string> candidateSIDs);
        int DeleteCandidatesByCandidateQuery(string testing, string candidateQuery);

        #endregion

        #region 查询测试所涉及的应考者记录

        /// <summary>
        /// A test code can map to more than one testing, so this returns a list of testing keys.
        /// </summary>
        List<string> LoadCandidateTestingsByTestCode(string testCode);

        /// <summary>
        /// Unlike most members in this file, these take the candidate SID first and the testing
        /// second; both are strings, so a swapped call still compiles.
        /// </summary>
        CBT_TR_CANDIDATE LoadCandidateBySID(string candidateSID, string testing);
        CBT_TR_CANDIDATE LoadCandidateWithoutPhotoDataContentBySID(string candidateSID, string testing);

        /// <summary>
        /// The PDC variant returns the same dictionary shape as LoadCandidatesBySIDs.
        /// </summary>
        Dictionary<string, CBT_TR_CANDIDATE> LoadCandidatesBySIDs(string testing, IEnumerable<string> candidateSIDs);
        Dictionary<string, CBT_TR_CANDIDATE> LoadCandidatesWithoutPDCBySIDs(string testing, IEnumerable<string> candidateSIDs);

        /// <summary>
        /// The test code comes before the testing key here too.
        /// </summary>
        CBT_TR_CANDIDATE LoadCandidateByTestCode(string testCode, string testing);
        CBT_TR_CANDIDATE LoadCandidateWithoutPhotoDataContentByTestCode(string testCode, string testing);
        List<string> LoadCandidateSIDsByTesting(string testing);

        #endregion

        #region 查询测试所涉及的应考者记录统计数

        /// <summary>
        /// Overload without a testing key counts matches across every testing.
        /// </summary>
        int LoadCandidateCountByTestCode(string testCode, string testing);

        int LoadCandidateCountByTestCode(string testCode);

        #endregion

        #region 查询测试所涉及的应考者的照片数据内容

        byte[] LoadCandidatePhotoDataContentBySID(string candidateSID, string testing);

        #endregion

        #region 查询测评所关联的应考者表

        /// <summary>
        /// These page-facing queries return a reader-based type rather than a list of
        /// CBT_TR_CANDIDATE.
        /// </summary>
        CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByAssessmentSID(string testing, string assessment);

        #endregion

        #region 查询测评所关联的应考者表（自动组合过滤条件，由页面触发查询）

        CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByAssessmentSIDWithFilterText(string testing, string assessment, string filterText);

        #endregion

        #region 查询测试实施关联的应考者表（由页面触发查询）

        CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByFilterText(string testing, string filterText);

        #endregion

        #region 查询考务数据的应考者表

        CBTTestingRunCandidateEntityDataReaderBase LoadCandidatesByCandidateSIDFilterText(string candidateSIDFilterText);

        #endregion

        #region 构建符合RegionProvince查询条件的应考者查询sql

        /// <summary>
        /// Returns a query string rather than running it, so it can be passed as candidateQuery to
        /// the delete members.
        /// </summary>
        string BuildCandidateQueryByRegionProvince(string testing, string regionProvince);

        #endregion

        #region 构建符合RegionProvince查询条件、Assessments查询条件的应考者查询sql

        /// <summary>
        /// Adds an assessment filter, passed as a preformatted string, to the region-province
        /// query.
        /// </summary>
        string BuildCandidateQueryByRegionProvinceAndAssessments(string testing, string regionProvince, string assessmentFormatStr);

        #endregion

        #region 根据准考号，查询应考者SID
        /// <summary>
        /// Maps a sequence of test codes to candidate SIDs within one testing, with the testing key
        /// last.
        /// </summary>
        List<string> LoadCandidateSIDsByTestCodes(IEnumerable<string> testCodes, string testing);
        #endregion

        #region 查询全部应考者，并且按ProfileSID排序,作为参考样本
        /// <summary>
        /// Returns every candidate without photo data, as an IEnumerable rather than a List.
        /// </summary>
        IEnumerable<CBT_TR_CANDIDATE> LoadCandidatesWithoutPhotoDataContentByAll();
        #endregion
    }
}

using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for assessments scheduled within a session, keyed by SID.
    /// </summary>
    public interface INCRECBTTestingAssessmentDAO
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertTestingAssessment(WELSAVIO_CBT_TESTING_ASSESSMENT entity);

        /// <summary>
        /// 根据考试安排SID删除安排
        /// </summary>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        int DeleteTestingAssessmentBySID(string assessmentSID);

        /// <summary>
        /// 根据考试安排SID更新安排名称
        /// </summary>
        /// <param name="assessmentSID"></param>
        /// <param name="assessmentName"></param>
        /// <returns></returns>
        int UpdateTestingAssessmentNameBySID(string assessmentSID, string assessmentName);

        /// <summary>
        /// 根据考试安排SID获取安排信息
        /// </summary>
        /// <param name="assessmentSID"></param>
        /// <returns></returns>
        WELSAVIO_CBT_TESTING_ASSESSMENT LoadTestingAssessmentBySID(string assessmentSID);

        /// <summary>
        /// Loads several assessments by SID in one call; an empty input gives an empty list.
        /// </summary>
        List<WELSAVIO_CBT_TESTING_ASSESSMENT> LoadTestingAssessmentsBySIDs(IEnumerable<string> assessmentSIDs);

        /// <summary>
        /// 根据考次id获取安排信息列表
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        List<WELSAVIO_CBT_TESTING_ASSESSMENT> LoadTestingAssessmentsByTesting(string testing);
    }
}

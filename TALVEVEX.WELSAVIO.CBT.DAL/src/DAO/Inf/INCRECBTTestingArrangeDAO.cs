using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for arrangements that place a candidate in a sitting within a session.
    /// </summary>
    public interface INCRECBTTestingArrangeDAO
    {
        /// <summary>
        /// 插入安排
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        int InsertTestingArrange(WELSAVIO_CBT_TESTING_ARRANGE entity);

        /// <summary>
        /// 根据考次SID删除安排
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        int DeleteTestingArrangesByTesting(string testing);


        /// <summary>
        /// 根据考次SID、场次SID、考生SID删除安排
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="testingOpen"></param>
        /// <param name="testingCandidate"></param>
        /// <returns></returns>
        int DeleteTestingArrange(string testing, string testingOpen, string testingCandidate);

        /// <summary>
        /// 根据考次SID获取安排列表
        /// </summary>
        /// <param name="testing"></param>
        /// <returns></returns>
        List<WELSAVIO_CBT_TESTING_ARRANGE> LoadTestingArrangesByTesting(string testing);


        /// <summary>
        /// 根据考次SID、场次SID获取安排列表
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="testingOpenSID"></param>
        /// <returns></returns>
        List<WELSAVIO_CBT_TESTING_ARRANGE> LoadTestingArrangesByTestingOpen(string testing, string testingOpenSID);

        /// <summary>
        /// 根据考次SID、场次SID获取该场次安排了的考生列表
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="testingOpenSID"></param>
        /// <returns></returns>
        List<string> LoadTestingCandidateSIDsByTestingOpen(string testing, string testingOpenSID);


        /// <summary>
        /// 根据考次SID、考试人员SID获取该考试人员所属的场次SID
        /// </summary>
        /// <param name="testing"></param>
        /// <param name="candidateSID"></param>
        /// <returns></returns>
        string LoadTestingOpenSIDByCandidateSID(string testing, string candidateSID);
    }
}

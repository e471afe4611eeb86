/*
 * Declares data access for the candidates of a testing: add one, remove one or all, look them up
 * by testing, test code or keyword, and fetch ZKZH lists and first-login/last-submit data.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingCandidateDAO
    {
        /// <summary>
        /// Writes take the testing-candidate link entity, while each Load method below returns
        /// WELSAVIO_TEST_CANDIDATE records instead.
        /// </summary>
        int InsertTestingCandidate(WELSAVIO_CBT_TESTING_CANDIDATE entity);

        int DeleteTestingCandidatesByTesting(string testing);

        int DeleteTestingCandidate(string testing, string candidate);

        /// <summary>
        /// 根据考试场次考生信息
        /// </summary>
        /// <param name="testing">考试场次</param>
        /// <returns>考生信息列表</returns>
        List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByTesting(string testing);
        /// <summary>
        /// 根据报名号查询考生
        /// </summary>
        /// <param name="testCodes">报名号集合</param>
        /// <param name="testing">考试场次</param>
        /// <returns>考生信息列表</returns>
        List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByTestCodes(IEnumerable<string> testCodes, string testing);
        /// <summary>
        /// 根据报名号查询考生
        /// </summary>
        /// <param name="testCode">报名号</param>
        /// <param name="testing">考试场次</param>
        /// <returns>考生信息</returns>
        WELSAVIO_TEST_CANDIDATE LoadTestingCandidateByTestCodes(string testCode, string testing);

        List<WELSAVIO_TEST_CANDIDATE> LoadTestingCandidatesByKeyword(string keyword, string testingSID);

        List<string> GetAllZKZHByTesting(string testingSID);

        List<string> GetFirstLoginLastSubmitByTesting(string testCode, string testingSID);
        /// <summary>
        /// Batch form of the overload above: it takes a list of test codes and returns a dictionary
        /// of string lists, so several candidates are looked up in one call.
        /// </summary>
        Dictionary<string, List<string>> GetFirstLoginLastSubmitByTesting(List<string> testCode, string testingSID);
    }
}

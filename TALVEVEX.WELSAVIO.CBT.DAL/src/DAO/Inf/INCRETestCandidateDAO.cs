/*
 * Declares data access for candidates: insert, or delete and load by SID or ZKZH. Candidates can
 * be imported in bulk from a DataTable for a testing and its assessments, and plain and combined
 * candidates can be counted per testing.
 */
using System.Collections.Generic;
using System.Data;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRETestCandidateDAO
    {
        int InsertCandidate(WELSAVIO_TEST_CANDIDATE entity);

        int DeleteCandidateBySID(string candidateSID);

        WELSAVIO_TEST_CANDIDATE LoadCandidateBySID(string candidateSID);

        WELSAVIO_TEST_CANDIDATE LoadCandidateByZkzh(string candidateZkzh);

        void ImportEMCandidates(DataTable dt, string testingSID,List<WELSAVIO_CBT_TESTING_ASSESSMENT> listAssessment);
        /// <summary>
        /// Unlike ImportEMCandidates, takes an isDelete flag.
        /// </summary>
        void ImportEMCombinCandidates(DataTable dt, bool isDelete, string testingSID, List<WELSAVIO_CBT_TESTING_ASSESSMENT> listAssessment);

        int LoadCandidateCountByTestingSID(string testingSID);

        int LoadCombinCandidateCountByTestingSID(string testingSID);
    }
}

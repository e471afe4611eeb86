/*
 * Declares end-of-testing statistics for the recycle side: one stat bundle per testing, plus
 * candidate tables split into all, over, not over, loss and marking, each filtered by testing,
 * room and open SIDs.
 */
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingRecycleDAO
    {
        #region 回收机回收考试考试结束统计
        /// <summary>
        /// testingOpenSID defaults to an empty string, so callers may leave it out.
        /// </summary>
        WELSAVIOTestingStatDataBundle GetRecycleTestingReportData(string testingSID,string testingOpenSID="");

        System.Data.DataTable GetAllCandidateBySid(string testingSID, string roomSid, string openSid);

        System.Data.DataTable GetOverCandidateBySid(string testingSID, string roomSid, string openSid);

        System.Data.DataTable GetNotOverCandidateBySid(string testingSID, string roomSid, string openSid);

        System.Data.DataTable GetLossCandidateBySid(string testingSID, string roomSid, string openSid);

        int GetMarkingCandidateCountBySid(string testingSID, string roomSid, string openSid);

        System.Data.DataTable GetMarkingCandidateBySid(string testingSID, string roomSid, string openSid);

        #endregion
    }
}

using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for collection reports across the whole session. They can be grouped by TALVEVEX,
    /// by province or by test centre.
    /// </summary>
    public interface INCRECBTTestingRecycleCombinDAO
    {
        WELSAVIOTestingStatDataBundle GetRecycleTestingReportData(string testingSID);

        System.Data.DataTable GetRecycleTestingReportDataByTALVEVEX(string testingSID);

        System.Data.DataTable GetRecycleTestingReportDataByProvince(string testingSID,string provinceCode);
        System.Data.DataTable GetRecycleTestingReportDataByTestCenter(string testingSID, string testCenterCode);

        /// <summary>
        /// sqlFilter is SQL text, with its values supplied separately in paramList. pageSize and
        /// pageIndex select one page of rows.
        /// </summary>
        System.Data.DataTable GetCandidateByState(string testingSID,string sqlFilter,Dictionary<string, string> paramList, int pageSize, int pageIndex);
        /// <summary>
        /// Takes the same filter and parameters as GetCandidateByState, so the count can match its
        /// paged rows.
        /// </summary>
        int GetCandidateCountByState(string testingSID,string sqlFilter,Dictionary<string, string> paramList);
    }
}

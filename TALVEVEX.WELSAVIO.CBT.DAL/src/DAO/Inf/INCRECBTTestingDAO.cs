/*
 * Declares data access for testing records: create, rename or delete one by SID, and load one by
 * SID, by code or by latest create time. It also lists basic infos, counts testings by name and
 * clears all data for a testing code.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingDAO
    {
        int InsertTesting(WELSAVIO_CBT_TESTING entity);

        int DeleteTestingBySID(string testingSID);

        int UpdateTestingNameBySID(string testingSID, string testingName);

        WELSAVIO_CBT_TESTING LoadTestingBySID(string testingSID);
        WELSAVIO_CBT_TESTING LoadTestingByCode(string testingCode);
        List<WELSAVIO_CBT_TESTING> LoadTestingBasicInfosOrderCTAsc();

        List<WELSAVIO_CBT_TESTING> LoadTestingBasicInfosOrderCTAsc(string keyword);

        //读取当前的考试场次
        WELSAVIO_CBT_TESTING LoadTestingByMaxCreateTime();

        //按考试名称读取考试场次数量
        int LoadTestingCountByName(string testingName);

        void ClearAllDataByTestingCode(string testingCode);
    }
}

/*
 * Declares data access for the test centres of a testing: insert, update by SID, delete by testing
 * plus centre SID, and load every centre of one testing.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingCenterDAO
    {
        int InsertTestingCenter(WELSAVIO_CBT_TESTING_CENTER entity);

        int UpdateTestingCenterBySID(WELSAVIO_CBT_TESTING_CENTER entity);

        int DeleteTestingCenterBySID(string testing, string testingCenterSID);

        /// <summary>
        /// 加载测试场次的所有考点
        /// </summary>
        /// <param name="testing">场次</param>
        /// <returns>测试中心</returns>
        List<WELSAVIO_CBT_TESTING_CENTER> LoadTestingCentersByTesting(string testing);
    }
}

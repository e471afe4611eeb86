/*
 * Declares data access for the test rooms of a testing. A room can be inserted, or renamed or
 * deleted by testing plus room SID, and rooms can be listed for a whole testing or for one test
 * centre.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    public interface INCRECBTTestingRoomDAO
    {
        int InsertTestingRoom(WELSAVIO_CBT_TESTING_ROOM entity);

        /// <summary>
        /// Only the name can be changed; no method here updates the other room fields.
        /// </summary>
        int UpdateTestingRoomNameBySID(string testing, string testingRoomSID, string testingRoomName);

        int DeleteTestingRoomBySID(string testing, string testingRoomSID);

        /// <summary>
        /// 加载测试场次的所有考试教室
        /// </summary>
        /// <param name="testing">场次</param>
        /// <returns>考试教室</returns>
        List<WELSAVIO_CBT_TESTING_ROOM> LoadTestingRoomsByTesting(string testing);

        /// <summary>
        /// 加载测试场次考点的所有考试教室
        /// </summary>
        /// <param name="testing">场次</param>
        /// <param name="testingCenterSID">考点</param>
        /// <returns>考试教室</returns>
        List<WELSAVIO_CBT_TESTING_ROOM> LoadTestingRoomsByTestingCenter(string testing, string testingCenterSID);
    }
}

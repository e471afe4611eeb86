using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;

namespace TALVEVEX.WELSAVIO.CBT.DAL.DAO.Inf
{
    /// <summary>
    /// Contract for the rooms open within a session. Every lookup and update pairs the session with
    /// an open SID or a classroom.
    /// </summary>
    public interface INCRECBTTestingOpenDAO
    {
        int InsertTestingOpen(WELSAVIO_CBT_TESTING_OPEN entity);

        /// <summary>
        /// The update locates the row by the entity's SID.
        /// </summary>
        int UpdateTestingOpenBySID(WELSAVIO_CBT_TESTING_OPEN entity);

        /// <summary>
        /// An open is deleted by session plus open SID, so the same open SID in another session is
        /// left alone.
        /// </summary>
        int DeleteTestingOpenBySID(string testing, string testingOpenSID);

        /// <summary>
        /// 加载测试场次的所有考场列
        /// </summary>
        /// <param name="testing">场次</param>
        /// <returns>考场列表</returns>
        List<WELSAVIO_CBT_TESTING_OPEN> LoadTestingOpensByTesting(string testing);

        /// <summary>
        /// 加载测试场次的考试教室的所有考场列
        /// </summary>
        /// <param name="testing">场次</param>
        /// <param name="testRoom">考试教室</param>
        /// <returns>考场列表</returns>
        List<WELSAVIO_CBT_TESTING_OPEN> LoadTestingOpensByTestRoom(string testing, string testRoom);

        /// <summary>
        /// 根据考试和考场信息修改考场的使用状态
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="testingOpenSID">考场</param>
        /// <param name="usingState">使用状态</param>
        /// <returns>成功返回未0,反之小于0</returns>
        int UpdateTestingOpenUsingStateBySID(string testing, string testingOpenSID, int usingState);

        /// <summary>
        /// 根据考试和考场信息读取考场的使用状态
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="testingOpenSID">考场</param>
        /// <returns>考场使用状态</returns>
        int LoadTestingOpenUsingStateBySID(string testing, string testingOpenSID);

        /// <summary>
        /// 根据考试和考试教室读取考场的使用状态
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="testRoom">考试教室</param>
        /// <returns>考场使用状态集合</returns>
        Dictionary<string, int> LoadTestingOpenUsingStatesByTestRoom(string testing, string testRoom);

        /// <summary>
        /// 根据考试和考场编号集合读取考场的使用状态
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="testingOpenSIDs">考场编号集合</param>
        /// <returns>考场使用状态集合</returns>
        Dictionary<string, int> LoadTestingOpenUsingStatesBySIDs(string testing, IEnumerable<string> testingOpenSIDs);

        /// <summary>
        /// 根据考试和考场信息修改考场启用的使用状态次数
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="testingOpenSID">考场</param>
        /// <returns>成功返回未0,反之小于0</returns>
        int UpdateIncreaseUsingStateEnabledCountBySID(string testing, string testingOpenSID);

        /// <summary>
        /// 根据考试和考场编号读取考场启用的次数
        /// </summary>
        /// <param name="testing">考试</param>
        /// <param name="testingOpenSID">考场编号</param>
        int LoadUsingStateEnabledCountBySID(string testing, string testingOpenSID);
    }
}

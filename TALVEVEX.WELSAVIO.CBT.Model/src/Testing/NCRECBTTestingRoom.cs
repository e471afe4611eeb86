/*
 * Models a testing room with SID, name, code and a link to its center. GetTestingCenterSID reads
 * one hop up. GetTestingSID hands off to the center, which reads its own Testing link, and this is
 * how sessions in the room find their test. NCRECBTTestingRoomList is a plain list of rooms.
 */
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试考场模型
    /// </summary>
    public class NCRECBTTestingRoom : CBTTestingRoomBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingRoom()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingRoom(string sid, string name, string code, NCRECBTTestingCenter testingCenter)
        {
            SID = sid;
            Name = name;
            Code = code;
            TestingCenter = testingCenter;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Set/Get-所属考点
        /// </summary>
        public NCRECBTTestingCenter TestingCenter { get; set; }
        #endregion

        #region 提供方法
        /// <summary>
        /// 取得所属考点之SID，没有考点时返回null
        /// </summary>
        public string GetTestingCenterSID()
        {
            return TestingCenter == null ? null : TestingCenter.SID;
        }

        /// <summary>
        /// 经由考点取得所属机试之SID
        /// </summary>
        public string GetTestingSID()
        {
            // This takes two hops and returns null if either link is missing: a room without a
            // center returns null, and so does a room whose center has no Testing.
            return TestingCenter == null ? null : TestingCenter.GetTestingSID();
        }
        #endregion
    }

    /// <summary>
    /// 机试考场模型列表
    /// </summary>
    public class NCRECBTTestingRoomList : System.Collections.Generic.List<NCRECBTTestingRoom>
    {
    }
}

/*
 * Models a session (batch) held in one testing room, with name, batch number, begin and end times.
 * Its two lookups climb the ownership chain: GetTestingRoomSID stops at the room, while
 * GetTestingSID goes room → center → test. Arrangement rows use GetTestingSID when they have no
 * assessment. NCRECBTTestingOpenList is a plain list of these sessions.
 */
using System;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试场次（批次）模型
    /// </summary>
    public class NCRECBTTestingOpen : CBTTestingOpenBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingOpen()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingOpen(string sid, string name, int batch, DateTime beginTime, DateTime endTime, NCRECBTTestingRoom testingRoom)
        {
            SID = sid;
            Name = name;
            // Batch is a plain int with no range check, so zero or negative values are stored as
            // given.
            Batch = batch;
            BeginTime = beginTime;
            EndTime = endTime;
            TestingRoom = testingRoom;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Set/Get-批次
        /// </summary>
        public int Batch { get; set; }

        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// Set/Get-所属考场
        /// </summary>
        public NCRECBTTestingRoom TestingRoom { get; set; }
        #endregion

        #region 提供方法
        public override string GetSID()
        {
            return SID;
        }

        /// <summary>
        /// 取得所属考场之SID，没有考场时返回null
        /// </summary>
        public string GetTestingRoomSID()
        {
            return TestingRoom == null ? null : TestingRoom.SID;
        }

        /// <summary>
        /// 经由考场、考点取得所属机试之SID
        /// </summary>
        public string GetTestingSID()
        {
            // Each hop is null-checked; for example, a session whose room has no center returns
            // null rather than throwing.
            return TestingRoom == null ? null : TestingRoom.GetTestingSID();
        }
        #endregion
    }

    /// <summary>
    /// 机试场次模型列表
    /// </summary>
    public class NCRECBTTestingOpenList : System.Collections.Generic.List<NCRECBTTestingOpen>
    {
    }
}

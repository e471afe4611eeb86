/*
 * Models a testing center with SID, name, code and a link to its owning test, and exposes them
 * through the CBT base overrides. Rooms point up to their center and call GetTestingSID here to
 * find the test, so this class is the last hop before NCRECBTTesting.
 */
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.Model.Testing
{
    /// <summary>
    /// 机试考点模型
    /// </summary>
    public class NCRECBTTestingCenter : CBTTestingCenterBase
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingCenter()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NCRECBTTestingCenter(string sid, string name, string code, NCRECBTTesting testing)
        {
            SID = sid;
            Name = name;
            Code = code;
            Testing = testing;
        }
        #endregion

        #region 属性访问
        public string SID { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Set/Get-所属机试
        /// </summary>
        public NCRECBTTesting Testing { get; set; }
        #endregion

        #region 提供方法
        /// <summary>
        /// 取得所属机试之SID，没有机试时返回null
        /// </summary>
        public string GetTestingSID()
        {
            // A null Testing makes every room and session under this center report a null test SID
            // as well.
            return Testing == null ? null : Testing.SID;
        }

        public override string GetSID()
        {
            return SID;
        }

        public override string GetName()
        {
            return Name;
        }

        public override string GetCode()
        {
            return Code;
        }

        /// <summary>
        /// 本模型不持有考场列表
        /// </summary>
        public override ICBTTestingRoomCollection GetCBTTestingRooms()
        {
            // Callers get null, not an empty collection, so any code that enumerates the result
            // must check for null first.
            return null;
        }
        #endregion
    }
}

/*
 * Holds XML-serializable statistics for exam sessions: an outer bundle lists per-session bundles.
 * Each per-session bundle carries room, session and center info, a state stored as an int, and
 * candidate counters. The outer bundle can round-trip through an XML string via SerializerHelper,
 * sum its sessions into one total bundle, or index them by session ID. A session's state is kept
 * as an int for serialization and passes through WELSAVIOTestingOpenStatState when it is read or
 * set through the typed helpers.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using TelleRio.Support.Functions;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBT.Model.Stat
{
    /// <summary>
    /// 考试统计数据集合的数据包
    /// </summary>
    [XmlType(TypeName = "WELSAVIOTestingStatDataBundle")]
    public class WELSAVIOTestingStatDataBundle
    {
        /// <summary>
        /// 子考试统计数据集合
        /// </summary>
        [XmlElement()]
        public List<WELSAVIOTestingOpenStatDataBundle> TestingOpenStatDatas;

        /// <summary>
        /// 将数据包保存为字符串
        /// </summary>
        public static string SaveToString(WELSAVIOTestingStatDataBundle data)
        {
            // Serializes the whole bundle, including every nested session bundle, into one XML
            // string.
            return SerializerHelper.SaveXmlFromObj<WELSAVIOTestingStatDataBundle>(data);
        }

        /// <summary>
        /// 从字符串加载数据包
        /// </summary>
        public static WELSAVIOTestingStatDataBundle LoadFromString(string s)
        {
            return SerializerHelper.LoadObjFromXML<WELSAVIOTestingStatDataBundle>(s);
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestingStatDataBundle()
        {
            // The list is created here, so a new bundle starts empty rather than null.
            TestingOpenStatDatas = new List<WELSAVIOTestingOpenStatDataBundle>();
        }

        /// <summary>
        /// 获取整体的考试统计数据
        /// </summary>
        public WELSAVIOTestingOpenStatDataBundle GetTotalTestingOpenStatData()
        {
            // Collects the distinct room IDs already seen. Contains scans this list linearly on
            // each iteration.
            List<string> testCentersIds = new List<string>();
            int testCentersCount = 0;
            int testCount = 0;
            // The total starts from constructor defaults: zero counters, state WKQ, and new
            // BasicInfo objects for the room and session.
            WELSAVIOTestingOpenStatDataBundle testingOpenInfo = new WELSAVIOTestingOpenStatDataBundle();
            foreach (var testingOpenStatData in TestingOpenStatDatas)
            {
                // Debug.Assert runs only in debug builds. Elsewhere a null TestRoomInfo surfaces
                // as a NullReferenceException on the Contains line.
                Debug.Assert(testingOpenStatData.TestRoomInfo != null);
                Debug.Assert(testingOpenStatData.TestingOpenInfo != null);
                //统计已完成、缺考和待考人数
                testingOpenInfo.YiWCCount += testingOpenStatData.YiWCCount;
                testingOpenInfo.QueKCount += testingOpenStatData.QueKCount;
                testingOpenInfo.WeiWCCount += testingOpenStatData.WeiWCCount;
                // Only these four counters are summed. MarkCount stays 0 in the total, and
                // TestCenterInfo stays null.
                testingOpenInfo.KaoSCount += testingOpenStatData.KaoSCount;
                testCount += 1;
                // Distinct counting is by TestRoomInfo.ID. Three sessions in rooms R1, R1 and R2
                // give testCount 3 and a distinct count of 2.
                if (!testCentersIds.Contains(testingOpenStatData.TestRoomInfo.ID))
                {
                    testCentersCount += 1;
                    testCentersIds.Add(testingOpenStatData.TestRoomInfo.ID);
                }
            }
            ////统计考试中心数量和考试数量
            testingOpenInfo.TestRoomInfo.Name = testCentersCount.ToString();
            // Both counts are written as text into the Name fields, so readers of the total must
            // parse those Names rather than expect real names.
            testingOpenInfo.TestingOpenInfo.Name = testCount.ToString();
            return testingOpenInfo;
        }

        /// <summary>
        /// 转为字典
        /// </summary>
        public Dictionary<string, WELSAVIOTestingOpenStatDataBundle> ToDictionary()
        {
            Dictionary<string, WELSAVIOTestingOpenStatDataBundle> dict = new Dictionary<string, WELSAVIOTestingOpenStatDataBundle>();
            foreach (WELSAVIOTestingOpenStatDataBundle t in this.TestingOpenStatDatas)
            {
                // Dictionary.Add throws on a duplicate session ID and on a null ID, so every
                // session needs a distinct, non-null TestingOpenInfo.ID.
                dict.Add(t.TestingOpenInfo.ID, t);
            }

            return dict;
        }
        #endregion
    }

    /// <summary>
    /// 开考统计数据的数据包
    /// </summary>
    [XmlType(TypeName = "WELSAVIOTestingOpenStatDataBundle")]
    public class WELSAVIOTestingOpenStatDataBundle
    {
        #region 属性

        /// <summary>
        /// The constructor does not create this value, so it is null unless it is set or
        /// deserialized.
        /// </summary>
        [XmlElement()]
        public BasicInfo TestCenterInfo 
        {
            get;
            set;
        }

        [XmlElement()]
        public BasicInfo TestRoomInfo
        {
            get;
            set;
        }
        [XmlElement()]
        public BasicInfo TestingOpenInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as an int so that it serializes as a number. Use SetState and GetState for typed
        /// access.
        /// </summary>
        [XmlElement()]
        public int State
        {
            get;
            set;
        }
        [XmlElement()]
        public int YiWCCount
        {
            get;
            set;
        }
        [XmlElement()]
        public int QueKCount
        {
            get;
            set;
        }
        [XmlElement()]
        public int WeiWCCount
        {
            get;
            set;
        }
        [XmlElement()]
        public int KaoSCount
        {
            get;
            set;
        }
        [XmlElement()]
        public int MarkCount
        {
            get;
            set;
        }
        /// <summary>
        /// This property is get-only, so XmlSerializer does not write it. It is recomputed from
        /// State on each read, using the default Chinese labels.
        /// </summary>
        public string StateText
        {
            get
            {
                return WELSAVIOTestingOpenStatState.FormatToString(WELSAVIOTestingOpenStatState.ConvertFromInteger(this.State));
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public WELSAVIOTestingOpenStatDataBundle()
        {
            // Only the room and session info are created here. TestCenterInfo is left null.
            TestRoomInfo = new BasicInfo();
            TestingOpenInfo = new BasicInfo();

            State = WELSAVIOTestingOpenStatState.ConvertToInteger(WELSAVIOTestingOpenStatState.StateValue.WKQ);
            YiWCCount = 0;
            QueKCount = 0;
            WeiWCCount = 0;
            KaoSCount = 0;
            MarkCount = 0;
        }

        /// <summary>
        /// Gives the same result as StateText.
        /// </summary>
        public string GetDefaultStateText()
        {
            return WELSAVIOTestingOpenStatState.FormatToString(WELSAVIOTestingOpenStatState.ConvertFromInteger(State));
        }

        /// <summary>
        /// Stores the enum's numeric value. An alias stores the same number as the state it shares.
        /// </summary>
        public void SetState(WELSAVIOTestingOpenStatState.StateValue state)
        {
            State = WELSAVIOTestingOpenStatState.ConvertToInteger(state);
        }

        /// <summary>
        /// A stored int outside 0 to 2 comes back as an unnamed StateValue.
        /// </summary>
        public WELSAVIOTestingOpenStatState.StateValue GetState()
        {
            return WELSAVIOTestingOpenStatState.ConvertFromInteger(State);
        }

        #endregion
    }
}

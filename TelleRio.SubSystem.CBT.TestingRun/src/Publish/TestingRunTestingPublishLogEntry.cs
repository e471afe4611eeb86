/*
 * Holds one entry of a publish log: a unique ID, a user label, the creation time, a hash string
 * for checking the published data, and the report text. The static MakeSID and MakeCreateTime
 * helpers produce values suited to the constructor's sid and createTime arguments. SID and
 * CreateTime have protected setters, so after construction only this class or a subclass can
 * change them, while Name, HashCode and Report stay publicly settable.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Publish
{
    /// <summary>
    /// <c>TestingRunTesting</c>的测试发布日志条目
    /// </summary>
    public class TestingRunTestingPublishLogEntry
    {
        private string sID;
        /// <summary>
        /// 获取发布数据的唯一标识
        /// </summary>
        public string SID
        {
            get
            {
                return sID;
            }
            // Protected, so outside code can set SID only through the constructor.
            protected set
            {
                sID = value;
            }
        }

        private string name;
        /// <summary>
        /// 获取用户自定义发布数据的名称标签
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        private DateTime createTime;
        /// <summary>
        /// 获取发布数据的生成时间
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                return createTime;
            }
            protected set
            {
                createTime = value;
            }
        }

        private string hashCode;
        /// <summary>
        /// 获取用于校验发布数据的HashCode内容
        /// </summary>
        public string HashCode
        {
            get
            {
                return hashCode;
            }
            set
            {
                hashCode = value;
            }
        }

        private string report;
        /// <summary>
        /// 获取发布报告数据
        /// </summary>
        public string Report
        {
            get
            {
                return report;
            }
            set
            { 
                report = value;
            }
        }

        /// <summary>
        /// 使用参数指定的参数进行初始化
        /// </summary>
        /// <param name="sid">唯一标识</param>
        /// <param name="name">自定义名称</param>
        /// <param name="createTime">发布数据的生成时间</param>
        /// <param name="hashCode">用于校验发布数据的HashCode内容</param>
        /// <param name="report">发布报告数据</param>
        public TestingRunTestingPublishLogEntry(string sid, string name, DateTime createTime, string hashCode, string report)
        {
            // Values are stored as given with no null or format checks, so an entry may hold a
            // null SID, hash or report.
            this.SID = sid;
            this.Name = name;
            this.CreateTime = createTime;
            this.HashCode = hashCode;
            this.Report = report;
        }

        /// <summary>
        /// 构建一个用于发布数据的新的唯一标识
        /// </summary>
        /// <returns>返回新的发布数据的唯一标识</returns> 
        public static string MakeSID()
        {
            // Delegates entirely to SIDObject.NewSID; this class adds no formatting or checking of
            // the returned ID.
            return SIDObject.NewSID();
        }

        /// <summary>
        /// 构建发布数据的创建时间
        /// </summary>
        /// <returns>返回发布数据的创建时间</returns>
        public static DateTime MakeCreateTime()
        {
            // DateTime.Now is local time, not UTC, so creation times from machines in different
            // time zones do not compare directly.
            return DateTime.Now;
        }
    }
}

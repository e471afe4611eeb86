/*
 * Records one version of a testing definition: its SID, creation time, owning TRTesting, sequence
 * number and optional content. The static MakeSID and MakeCreateTime supply a new identifier and
 * timestamp for the constructors. Only Content can be set from outside; the other properties are
 * set by a constructor or by a subclass.
 */
using System;

using TelleRio.Biz.Model;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Testing
{
    /// <summary>
    /// 测试试行版本
    /// </summary>
    /// <remarks>
    /// 测试试行定义发生改变时，则记录一个新的测试试行定义版本
    /// </remarks>
    public class TRTestingVersion
    {
        public TRTestingVersion(string sid, DateTime createTime, TRTesting testing, int seq)
        {
            this.SID = sid;
            this.CreateTime = createTime;
            this.Testing = testing;
            this.Seq = seq;
            // Without a content argument the version starts with null Content, which can be filled
            // in later through its public setter.
            this.Content = null;
        }


        public TRTestingVersion(string sid, DateTime createTime, TRTesting testing, int seq, string content)
        {
            this.SID = sid;
            this.CreateTime = createTime;
            this.Testing = testing;
            this.Seq = seq;
            this.Content = content;
        }

        /// <summary>
        /// Sequence number of the first version of a testing definition.
        /// </summary>
        public static readonly int DefaultVersionSeq = 1;

        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        public static DateTime MakeCreateTime()
        {
            // Uses local time, not UTC.
            return DateTime.Now;
        }

        public string SID { get; protected set; }

        public DateTime CreateTime { get; protected set; }

        public TRTesting Testing { get; protected set; }

        public int Seq { get; protected set; }

        public string Content { get; set; }
    }
}

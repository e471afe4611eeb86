/*
 * Defines references that resolve to a TimingBundle within an ITimingBundleSet; the identifier
 * form looks the bundle up by SID, and the collection keeps references through the base type.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing.Set;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Timing.Refer
{
    /// <summary>
    /// 时限数据包引用基类
    /// </summary>
    public abstract class TimingBundleReferBase : ITimingBundleRefer
    {
        public abstract TimingBundle GetReferTimingBundle(ITimingBundleSet timingBundleSet);

        public abstract bool MatchRefer(ITimingBundleRefer obj);
    }

    /// <summary>
    /// 以时限数据包标识引用时限数据包
    /// </summary>
    public class TimingBundleIdentifierRefer : TimingBundleReferBase
    {
        public TimingBundleIdentifierRefer(string timingBundleSID)
        {
            this.TimingBundleSID = timingBundleSID;
        }

        public string TimingBundleSID { get; set; }

        public override TimingBundle GetReferTimingBundle(ITimingBundleSet timingBundleSet)
        {
            return timingBundleSet.GetTimingBundleBySID(this.TimingBundleSID);
        }

        public override bool MatchRefer(ITimingBundleRefer obj)
        {
            TimingBundleIdentifierRefer refer = obj as TimingBundleIdentifierRefer;
            // True only for another identifier refer whose SID is equal by Identifier.EqualSID;
            // any other refer type gives false.
            return refer != null && Identifier.EqualSID(refer.TimingBundleSID, this.TimingBundleSID);
        }
    }

    /// <summary>
    /// Typed on the base class so references of any derived kind can be stored together.
    /// </summary>
    public class TimingBundleReferCollection : List<TimingBundleReferBase>
    {
        public TimingBundleReferCollection() { }

        public TimingBundleReferCollection(IEnumerable<TimingBundleReferBase> collection) : base(collection) { }
    }
}

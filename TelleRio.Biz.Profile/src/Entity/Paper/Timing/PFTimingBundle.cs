/*
 * Converts a timing bundle between the model and its XML entity. SID and Name are stored as
 * attributes, and the duration and its two limits go through PFTimeValue. Two reference lists are
 * carried as well: the page refers and the accumulative bundle refers. Both directions copy these
 * lists element by element, keeping their order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Biz.Profile.Entity.Paper.Page;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Timing.Refer;

namespace TelleRio.Biz.Profile.Entity.Paper.Timing {
    /// <summary>
    /// Duration and its minimum and maximum limits are each stored as a separate PFTimeValue
    /// element.
    /// </summary>
    [XmlType("TimingBundle")]
    public class PFTimingBundle {
        #region 属性

        [XmlAttribute]
        public string SID;
        [XmlAttribute]
        public string Name;
        [XmlElement]
        public PFTimeValue Duration;
        [XmlElement]
        public PFTimeValue MinDurationLimit;
        [XmlElement]
        public PFTimeValue MaxDurationLimit;

        #endregion


        #region 构造器

        public PFTimingBundle() {
        }

        /// <summary>
        /// Chains to the parameterless constructor, which leaves both reference lists empty.
        /// </summary>
        public PFTimingBundle(string sid, string name, PFTimeValue duration, PFTimeValue minDurationLimit, PFTimeValue maxDurationLimit)
            : this() {
            this.SID = sid;
            this.Name = name;
            this.Duration = duration;
            this.MinDurationLimit = minDurationLimit;
            this.MaxDurationLimit = maxDurationLimit;
        }

        #endregion


        #region 引用

        [XmlArray]
        public List<PFPageReferBase> PageRefers = new List<PFPageReferBase>();

        [XmlArray]
        public List<PFTimingBundleReferBase> AccumulativeRefers = new List<PFTimingBundleReferBase>();

        #endregion


        #region 序列化与反序列化

        /// <summary>
        /// Each of the three durations is converted on its own by PFTimeValue.FromTimeValue.
        /// Nothing here checks that Duration lies between the limits.
        /// </summary>
        public static PFTimingBundle FromTimingBundle(TimingBundle timingBundle) {
            PFTimingBundle pfTimingBundle = new PFTimingBundle(
                timingBundle.SID, timingBundle.Name,
                PFTimeValue.FromTimeValue(timingBundle.Duration),
                PFTimeValue.FromTimeValue(timingBundle.MinDurationLimit),
                PFTimeValue.FromTimeValue(timingBundle.MaxDurationLimit));

            // Page refers are written in the order EnumPages returns them and are added back in
            // the same order, repeats included.
            foreach (PageReferBase pageRefer in timingBundle.EnumPages())
                pfTimingBundle.PageRefers.Add(PFPageReferBase.FromPageRefer(pageRefer));

            // Accumulative refers are converted one by one through PFTimingBundleReferBase,
            // keeping their order.
            foreach (TimingBundleReferBase timingBundleRefer in timingBundle.AccumulativeRefers)
                pfTimingBundle.AccumulativeRefers.Add(PFTimingBundleReferBase.FromTimingBundleRefer(timingBundleRefer));

            return pfTimingBundle;
        }

        /// <summary>
        /// Builds the model bundle from all scalar values first. Page refers are then appended to
        /// PageRefers, which FromTimingBundle reads back through EnumPages, and the accumulative
        /// refers follow.
        /// </summary>
        public static TimingBundle ToTimingBundle(PFTimingBundle pfTimingBundle) {
            TimingBundle timingBundle = new TimingBundle(
                pfTimingBundle.SID, pfTimingBundle.Name,
                PFTimeValue.ToTimeValue(pfTimingBundle.Duration),
                PFTimeValue.ToTimeValue(pfTimingBundle.MinDurationLimit),
                PFTimeValue.ToTimeValue(pfTimingBundle.MaxDurationLimit));

            foreach (PFPageReferBase pfPageRefer in pfTimingBundle.PageRefers)
                timingBundle.PageRefers.Add(PFPageReferBase.ToPageRefer(pfPageRefer));

            foreach (PFTimingBundleReferBase pfTimingBundleRefer in pfTimingBundle.AccumulativeRefers)
                timingBundle.AccumulativeRefers.Add(PFTimingBundleReferBase.ToTimingBundleRefer(pfTimingBundleRefer));

            return timingBundle;
        }

        #endregion
    }
}

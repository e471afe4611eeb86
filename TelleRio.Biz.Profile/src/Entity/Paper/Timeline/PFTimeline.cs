/*
 * Converts one timeline, with its page refers and its executes, between the model and an XML
 * entity. Writing is a straight copy. Reading rebuilds the executes in two passes, because a
 * relative execute can point at another execute by SID and that target may come later in the
 * stored list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Timeline_ = TelleRio.Biz.Model.Paper.Timeline.Timeline;
using PageReferBase = TelleRio.Biz.Model.Paper.Page.Refer.PageReferBase;
using TimelineExecuteBase = TelleRio.Biz.Model.Paper.Timeline.TimelineExecuteBase;
using AbsoluteTimelineExecute = TelleRio.Biz.Model.Paper.Timeline.AbsoluteTimelineExecute;
using RelativeTimelineExecute = TelleRio.Biz.Model.Paper.Timeline.RelativeTimelineExecute;
using ActualTimelineExecute = TelleRio.Biz.Model.Paper.Timeline.ActualTimelineExecute;
using TelleRio.Biz.Profile.Entity.Paper.Page;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline {
    /// <summary>
    /// Executes are stored through their base entity type, and ToTimeline handles only the absolute
    /// and relative entity subclasses.
    /// </summary>
    [XmlType("Timeline")]
    public class PFTimeline {
        #region 属性

        [XmlAttribute]
        public string SID;
        [XmlAttribute]
        public string Name;

        #endregion


        #region 构造器

        public PFTimeline() {
        }

        public PFTimeline(string sid, string name)
            : this() {
            this.SID = sid;
            this.Name = name;
        }

        #endregion


        #region 引用

        [XmlArray]
        public List<PFPageReferBase> PageRefers = new List<PFPageReferBase>();

        [XmlArray]
        public List<PFTimelineExecuteBase> TimelineExecutes = new List<PFTimelineExecuteBase>();

        #endregion


        #region 序列化与反序列化

        /// <summary>
        /// Copies page refers and executes in collection order. Each execute goes through
        /// PFTimelineExecuteBase.FromTimelineExecute, which picks the concrete entity.
        /// </summary>
        public static PFTimeline FromTimeline(Timeline_ timeline) {
            PFTimeline pfTimeline = new PFTimeline(timeline.SID, timeline.Name);

            foreach (PageReferBase pageRefer in timeline.PageRefers)
                pfTimeline.PageRefers.Add(PFPageReferBase.FromPageRefer(pageRefer));

            foreach (TimelineExecuteBase timelineExecute in timeline.TimelineExecutes)
                pfTimeline.TimelineExecutes.Add(PFTimelineExecuteBase.FromTimelineExecute(timelineExecute));

            return pfTimeline;
        }

        public static Timeline_ ToTimeline(PFTimeline pfTimeline) {
            Timeline_ timeline = new Timeline_(pfTimeline.SID, pfTimeline.Name);

            // Page refers are added before any execute is built, so the timeline passed to each
            // execute conversion already holds them.
            foreach (PFPageReferBase pfPageRefer in pfTimeline.PageRefers)
                timeline.PageRefers.Add(PFPageReferBase.ToPageRefer(pfPageRefer));

            // The first dictionary maps each built execute's SID to the object, and the second
            // maps each relative execute's SID to the SID it refers to. Add throws
            // ArgumentException if two executes share an SID.
            Dictionary<string /*SID*/, ActualTimelineExecute> actualTimelineExecutes = new Dictionary<string, ActualTimelineExecute>();
            Dictionary<string /*SID*/, string /*TimelineExecuteSIDRef*/> timelineExecuteSIDRefs = new Dictionary<string, string>();
            foreach (PFTimelineExecuteBase pfTimelineExecuteBase in pfTimeline.TimelineExecutes) {
                if (pfTimelineExecuteBase is PFAbsoluteTimelineExecute) {
                    AbsoluteTimelineExecute absoluteTimelineExecute = PFAbsoluteTimelineExecute.ToAbsoluteTimelineExecute(pfTimelineExecuteBase as PFAbsoluteTimelineExecute, timeline);
                    actualTimelineExecutes.Add(absoluteTimelineExecute.GetSID(), absoluteTimelineExecute);
                }
                else if (pfTimelineExecuteBase is PFRelativeTimelineExecute) {
                    PFRelativeTimelineExecute pfRelativeTimelineExecute = pfTimelineExecuteBase as PFRelativeTimelineExecute;
                    // Built with a null reference; the link is set in the second pass once every
                    // execute exists.
                    RelativeTimelineExecute relativeTimelineExecute = PFRelativeTimelineExecute.ToRelativeTimelineExecute(pfRelativeTimelineExecute, null, timeline);
                    actualTimelineExecutes.Add(relativeTimelineExecute.GetSID(), relativeTimelineExecute);

                    // Recorded under the entity's SID, while the first dictionary is keyed by
                    // GetSID() of the built object, so the second-pass lookup needs these two
                    // values to match.
                    if (pfRelativeTimelineExecute.HasTimelineExecuteSIDRef())
                        timelineExecuteSIDRefs.Add(pfRelativeTimelineExecute.SID, pfRelativeTimelineExecute.TimelineExecuteSIDRef);
                }
            }

            // Resolves each recorded reference. Example: relative execute A refers to B, which is
            // stored after it. The first pass builds A with no target, builds B and records A→B,
            // and here A.TimelineExecuteRef becomes B. A referenced SID with no matching execute
            // makes the indexer throw KeyNotFoundException.
            foreach (var item in timelineExecuteSIDRefs) {
                RelativeTimelineExecute relativeTimelineExecute = actualTimelineExecutes[item.Key] as RelativeTimelineExecute;
                relativeTimelineExecute.TimelineExecuteRef = actualTimelineExecutes[item.Value];
            }

            // Entries that were neither absolute nor relative never entered the dictionary, so
            // they are not added here.
            timeline.TimelineExecutes.AddRange(actualTimelineExecutes.Values);

            return timeline;
        }

        #endregion
    }
}

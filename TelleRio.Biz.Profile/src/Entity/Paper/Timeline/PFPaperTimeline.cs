/*
 * Wraps a paper's timelines for XML storage as one list and converts it to and from the model's
 * PaperTimeline, passing each timeline through PFTimeline in order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using PaperTimeline_ = TelleRio.Biz.Model.Paper.Timeline.PaperTimeline;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline {
    [XmlType("PaperTimeline")]
    public class PFPaperTimeline {
        #region ctor

        public PFPaperTimeline() {
        }

        /// <summary>
        /// Fills the list with AddRange, which throws ArgumentNullException on a null sequence.
        /// </summary>
        public PFPaperTimeline(IEnumerable<PFTimeline> timelines)
            : this() {
            Timelines.AddRange(timelines);
        }

        #endregion


        #region 引用

        [XmlArray]
        public List<PFTimeline> Timelines = new List<PFTimeline>();

        #endregion


        #region 序列化

        /// <summary>
        /// Reads timelines through EnumTimelines, and ToPaperTimeline adds them back to the
        /// Timelines collection in the same order.
        /// </summary>
        public static PFPaperTimeline FromPaperTimeline(PaperTimeline_ paperTimeline) {
            PFPaperTimeline pfPaperTimeline = new PFPaperTimeline();

            foreach (var timeline in paperTimeline.EnumTimelines()) {
                pfPaperTimeline.Timelines.Add(PFTimeline.FromTimeline(timeline));
            }

            return pfPaperTimeline;
        }

        public static PaperTimeline_ ToPaperTimeline(PFPaperTimeline pfPaperTimeline) {
            PaperTimeline_ paperTimeline = new PaperTimeline_();

            foreach (var timeline in pfPaperTimeline.Timelines) {
                paperTimeline.Timelines.Add(PFTimeline.ToTimeline(timeline));
            }

            return paperTimeline;
        }

        /// <summary>
        /// Serialize and Deserialize only convert between the entity and XML text via
        /// ProfileSerializer. Pair them with the From and To methods to reach the model.
        /// </summary>
        public static string Serialize(PFPaperTimeline obj) {
            return Biz.Profile.ProfileSerializer.SerializeXml<PFPaperTimeline>(obj);
        }

        public static PFPaperTimeline Deserialize(string text) {
            return Biz.Profile.ProfileSerializer.DeserializeXml<PFPaperTimeline>(text);
        }

        #endregion
    }
}

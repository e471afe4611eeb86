/*
 * Converts a PaperTiming to and from an XML list of timing bundles and hands each bundle to
 * PFTimingBundle. It also wraps ProfileSerializer for the text form.
 */
using System.Collections.Generic;

using TelleRio.Biz.Model;
using TelleRio.Biz.Model.Paper.Timing;

namespace TelleRio.Biz.Profile.Entity.Paper.Timing
{
    [System.Xml.Serialization.XmlType(TypeName = "PaperTiming")]
    public class PFPaperTiming
    {
        [System.Xml.Serialization.XmlArray]
        public List<PFTimingBundle> TimingBundles = new List<PFTimingBundle>();

        public static PFPaperTiming FromPaperTiming(PaperTiming paperTiming)
        {
            PFPaperTiming p_paperTiming = new PFPaperTiming();
            // Bundles are stored in the order EnumTimingBundles yields them and are re-added in
            // that order on load.
            foreach (var timingBundle in paperTiming.EnumTimingBundles())
            {
                p_paperTiming.TimingBundles.Add(PFTimingBundle.FromTimingBundle(timingBundle));
            }

            return p_paperTiming;
        }

        /// <summary>
        /// Starts from an empty PaperTiming and adds each converted bundle through AddTimingBundle;
        /// an empty list gives a timing with no bundles.
        /// </summary>
        public static PaperTiming ToPaperTiming(PFPaperTiming pfPaperTiming)
        {
            PaperTiming paperTiming = new PaperTiming();
            foreach (PFTimingBundle p_timingBundle in pfPaperTiming.TimingBundles)
            {
                paperTiming.AddTimingBundle(PFTimingBundle.ToTimingBundle(p_timingBundle));
            }

            return paperTiming;
        }



        public static string Serialize(PFPaperTiming obj)
        {
            return ProfileSerializer.SerializeXml(obj);
        }

        public static PFPaperTiming Deserialize(string text)
        {
            return ProfileSerializer.DeserializeXml<PFPaperTiming>(text);
        }
    }
}

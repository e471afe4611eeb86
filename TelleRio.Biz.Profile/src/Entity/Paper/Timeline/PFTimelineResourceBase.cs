/*
 * Abstract base for the XML forms of timeline resources, dispatching on the runtime type in both
 * directions. Only SimpleTimelineResource and PFSimpleTimelineResource are recognised, and
 * XmlInclude lets XmlSerializer handle that derived type through this base.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Timeline;
using System;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "TimelineResourceBase")]
    [XmlInclude(typeof(PFSimpleTimelineResource))]
    public abstract class PFTimelineResourceBase
    {
        public static PFTimelineResourceBase FromTimelineResource(
            ITimelineResource timelineResource)
        {
            // Any other resource type ends in ArgumentException, and so does null, because the is
            // test fails for it.
            if (timelineResource is SimpleTimelineResource)
            {
                return PFSimpleTimelineResource.FromSimpleTimelineResource(
                    timelineResource as SimpleTimelineResource);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        public static ITimelineResource ToTimelineResource(
            PFTimelineResourceBase pfTimelineResource)
        {
            // The as cast cannot yield null here because the is test has just passed.
            if (pfTimelineResource is PFSimpleTimelineResource)
            {
                return PFSimpleTimelineResource.ToSimpleTimelineResource(
                    pfTimelineResource as PFSimpleTimelineResource);
            }
            else
            {
                throw new ArgumentException();
            }
        }

        public PFTimelineResourceBase()
        {
        }
    }
}

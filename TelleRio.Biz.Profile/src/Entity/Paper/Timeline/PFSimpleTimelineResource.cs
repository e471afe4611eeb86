/*
 * XML form of a simple timeline resource. The resource family is stored by its code and found
 * again through ResourceFamily.Familys on load. Delay and duration go through PFTimeValue, and the
 * action mode is stored as its integer value, so the two static methods mirror each other field by
 * field.
 */
using System.Xml.Serialization;

using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Resource;
using TelleRio.Biz.Profile.Entity.DataType;
using System;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline
{
    /// <summary>
    /// PF == ProFile
    /// </summary>
    [XmlType(TypeName = "SimpleTimelineResource")]
    public class PFSimpleTimelineResource:PFTimelineResourceBase
    {
        /// <summary>
        /// Kept on this type because PFTimelineResourceBase declares no fields of its own.
        /// </summary>
        [XmlAttribute]
        public string SID;

        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public string FamilyCode;

        [XmlElement]
        public PFTimeValue Delay;

        [XmlElement]
        public PFTimeValue Duration;

        /// <summary>
        /// Integer form of TimelineResourceActionMode. The reverse cast does not check it, so a
        /// number with no named member becomes an unnamed enum value rather than an error.
        /// </summary>
        [XmlAttribute]
        public Int32 ActionMode;

        public static PFSimpleTimelineResource FromSimpleTimelineResource(
            SimpleTimelineResource simpleTimelineResource)
        {
            return new PFSimpleTimelineResource(
                simpleTimelineResource.SID,
                simpleTimelineResource.Name,
                simpleTimelineResource.Family.Code,
                PFTimeValue.FromTimeValue(
                    simpleTimelineResource.Delay),
                PFTimeValue.FromTimeValue(
                    simpleTimelineResource.Duration),
                (Int32)simpleTimelineResource.ActionMode);
        }

        public static SimpleTimelineResource ToSimpleTimelineResource(
            PFSimpleTimelineResource pfSimpleTimelineResource)
        {
            return new SimpleTimelineResource(
                pfSimpleTimelineResource.SID,
                pfSimpleTimelineResource.Name,
                ResourceFamily.Familys[pfSimpleTimelineResource.FamilyCode],
                PFTimeValue.ToTimeValue(
                    pfSimpleTimelineResource.Delay),
                PFTimeValue.ToTimeValue(
                    pfSimpleTimelineResource.Duration),
                (TimelineResourceActionMode)pfSimpleTimelineResource.ActionMode);
        }

        public PFSimpleTimelineResource()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, which is also the one XmlSerializer uses, and
        /// then sets every field.
        /// </summary>
        public PFSimpleTimelineResource(
            string sid,
            string name,
            string familyCode,
            PFTimeValue delay,
            PFTimeValue duration,
            Int32 actionMode)
            : this()
        {
            SID = sid;
            Name = name;
            FamilyCode = familyCode;
            Delay = delay;
            Duration = duration;
            ActionMode = actionMode;
        }
    }
}

/*
 * Represents, for XML, a timeline step that also refers to another step, and converts it to and
 * from the model RelativeTimelineExecute. The referenced step is saved only as its SID string in
 * TimelineExecuteSIDRef. To turn it back, the caller must pass the ActualTimelineExecute object
 * for that SID together with the owning Timeline, so a referenced step has to be rebuilt before
 * any step that refers to it.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline
{
    [XmlType(TypeName = "RelativeTimelineExecute")]
    public class PFRelativeTimelineExecute : PFActualTimelineExecute
    {
        /// <summary>
        /// Holds only the SID of the referenced step; null or empty means there is no reference.
        /// </summary>
        [XmlAttribute]
        public string TimelineExecuteSIDRef;

        #region 转换
        public static PFRelativeTimelineExecute FromRelativeTimelineExecute(RelativeTimelineExecute relativeTimelineExecute)
        {
            // A missing reference is saved as null instead of calling GetSID on a null object.
            return new PFRelativeTimelineExecute(
                relativeTimelineExecute.SID,
                relativeTimelineExecute.Name,
                PFTimeValue.FromTimeValue(relativeTimelineExecute.Delay),
                PFTimelineResourceBase.FromTimelineResource(relativeTimelineExecute.ExecuteResource),
                relativeTimelineExecute.TimelineExecuteRef==null
                ?null
                : relativeTimelineExecute.TimelineExecuteRef.GetSID()
                );
        }

        /// <summary>
        /// The reference comes from timelineExecuteRef; this method does not read
        /// TimelineExecuteSIDRef.
        /// </summary>
        public static RelativeTimelineExecute ToRelativeTimelineExecute(PFRelativeTimelineExecute pfRelativeTimelineExecute,ActualTimelineExecute timelineExecuteRef, Model.Paper.Timeline.Timeline timeline)
        {
            return new RelativeTimelineExecute(
                pfRelativeTimelineExecute.SID,
                pfRelativeTimelineExecute.Name,
                PFTimeValue.ToTimeValue(pfRelativeTimelineExecute.Delay),
                timelineExecuteRef,
                PFTimelineResourceBase.ToTimelineResource(pfRelativeTimelineExecute.ExecuteResource),
                timeline
            );
        }
        #endregion
        
        #region 构造函数
        public PFRelativeTimelineExecute()
            :base()
        {
        }

        public PFRelativeTimelineExecute(
            string sid,
            string name,
            PFTimeValue delay,
            PFTimelineResourceBase executeResource,
            string timelineExecuteSIDRef
           )
:this()
        {
            this.SID=sid;
            this.Name=name;
            this.Delay=delay;
            this.ExecuteResource=executeResource;
            this.TimelineExecuteSIDRef=timelineExecuteSIDRef;
        }
        #endregion

        /// <summary>
        /// An empty string counts as no reference, the same as null.
        /// </summary>
        public bool HasTimelineExecuteSIDRef()
        {
            return !string.IsNullOrEmpty(this.TimelineExecuteSIDRef);
        }
    }
}

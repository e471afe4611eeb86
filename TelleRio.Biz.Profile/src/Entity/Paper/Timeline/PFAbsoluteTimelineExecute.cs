/*
 * Represents, for XML, a timeline step that has a name, delay and executed resource but, unlike
 * the relative form, no reference to another step, and converts it to and from the model
 * AbsoluteTimelineExecute. The delay and the resource go through PFTimeValue and
 * PFTimelineResourceBase in each direction. The model object also needs its owning Timeline, which
 * the XML form does not store, so the caller supplies it.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline
{
    [XmlType(TypeName = "AbsoluteTimelineExecute")]
    public class PFAbsoluteTimelineExecute : PFActualTimelineExecute
    {
        #region 转换
        public static PFAbsoluteTimelineExecute FromAbsoluteTimelineExecute(AbsoluteTimelineExecute absoluteTimelineExecute)
        {
            return new PFAbsoluteTimelineExecute(
                absoluteTimelineExecute.SID,
                absoluteTimelineExecute.Name,
                PFTimeValue.FromTimeValue(absoluteTimelineExecute.Delay),
                PFTimelineResourceBase.FromTimelineResource(absoluteTimelineExecute.ExecuteResource)
                );
        }

        /// <summary>
        /// The timeline argument is passed unchanged to the model constructor.
        /// </summary>
        public static AbsoluteTimelineExecute ToAbsoluteTimelineExecute(PFAbsoluteTimelineExecute pfAbsoluteTimelineExecute,Model.Paper.Timeline.Timeline timeline)
        {
            return new AbsoluteTimelineExecute(
                pfAbsoluteTimelineExecute.SID,
                pfAbsoluteTimelineExecute.Name,
                PFTimeValue.ToTimeValue( pfAbsoluteTimelineExecute.Delay),
                PFTimelineResourceBase.ToTimelineResource(pfAbsoluteTimelineExecute.ExecuteResource),
                timeline
                );
        }
        #endregion
        
        #region 构造函数
        /// <summary>
        /// XmlSerializer needs this constructor to create the object while reading.
        /// </summary>
        public PFAbsoluteTimelineExecute()
            : base()
        {
        }

        /// <summary>
        /// Runs the base constructors through this(), then fills the inherited fields.
        /// </summary>
        public PFAbsoluteTimelineExecute(
            string sid,
            string name,
            PFTimeValue delay,
            PFTimelineResourceBase executeResource
            )
            : this()
        {
            this.SID=sid;
            this.Name=name;
            this.Delay=delay;
            this.ExecuteResource=executeResource;
        }
        #endregion
    }
}

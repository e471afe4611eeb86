/*
 * Abstract XML base for timeline steps that carries the executed resource and picks the conversion
 * from the model by the step's runtime type. The XmlInclude attributes let XmlSerializer read and
 * write the relative and absolute subclasses through this base type.
 */
using System;
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline
{
    [XmlInclude(typeof(PFRelativeTimelineExecute))]
    [XmlInclude(typeof(PFAbsoluteTimelineExecute))]
    [XmlType(TypeName = "TimelineExecuteBase")]
    public abstract class PFTimelineExecuteBase
    {
        [XmlElement]
        public PFTimelineResourceBase ExecuteResource;

        #region 转换
        /// <summary>
        /// A null argument matches neither is test, so it throws ArgumentException, as any other
        /// subclass does.
        /// </summary>
        public static PFTimelineExecuteBase FromTimelineExecute(TimelineExecuteBase timelineExecute)
        {
            if (timelineExecute is AbsoluteTimelineExecute)
            {
                return PFAbsoluteTimelineExecute.FromAbsoluteTimelineExecute(timelineExecute as AbsoluteTimelineExecute);
            }
            else if (timelineExecute is RelativeTimelineExecute)
            {
                return PFRelativeTimelineExecute.FromRelativeTimelineExecute(timelineExecute as RelativeTimelineExecute);
            }
            else throw new ArgumentException();
        }
        #endregion
        
        public PFTimelineExecuteBase()
            :base()
        {
        }

        /// <summary>
        /// Calls this() first, then stores the resource.
        /// </summary>
        public PFTimelineExecuteBase(
            PFTimelineResourceBase executeResource
            )
   :this()
        {
            this.ExecuteResource=executeResource;
        }
    }
}

/*
 * Abstract layer that adds the SID and Name attributes and a Delay element shared by the absolute
 * and relative timeline steps.
 */
using System.Xml.Serialization;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Profile.Entity.DataType;
using TelleRio.Support.Functions.TransformContent;

namespace TelleRio.Biz.Profile.Entity.Paper.Timeline
{
    public abstract class PFActualTimelineExecute : PFTimelineExecuteBase
    {
        [XmlAttribute]
        public string SID;
        [XmlAttribute]
        public string Name;
        [XmlElement]
        public PFTimeValue Delay;
    }
}

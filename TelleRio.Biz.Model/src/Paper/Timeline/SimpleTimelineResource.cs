/*
 * Plain data implementation of ITimelineResource: the constructor stores identity, family, delay,
 * duration and action mode, and each interface getter returns the matching property. The duration
 * returned here is what ActualTimelineExecute uses as the length of an execute that runs this
 * resource.
 */
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Timeline
{
    /// <summary>
    /// 简单时间轴资源
    /// </summary>
    public class SimpleTimelineResource : ITimelineResource
    {
        public SimpleTimelineResource(string sid, string name, ResourceFamily family, TimeValue delay, TimeValue duration, TimelineResourceActionMode actionMode)
        {
            this.SID = sid;
            this.Name = name;
            this.Family = family;
            this.Delay = delay;
            this.Duration = duration;
            this.ActionMode = actionMode;
        }

        public string SID { get; set; }
        public string Name { get; set; }
        public ResourceFamily Family { get; set; }
        public TimeValue Delay { get; set; }
        /// <summary>
        /// Settable after construction, and executes read it on each call, so a change is seen by
        /// any later begin and end calculation.
        /// </summary>
        public TimeValue Duration { get; set; }
        public TimelineResourceActionMode ActionMode { get; set; }

        public string GetTimelineResourceSID() { return this.SID; }
        public string GetTimelineResourceName() { return this.Name; }
        public ResourceFamily GetTimelineResourceFamily() { return this.Family; }
        public TimeValue GetTimelineResourceDelay() { return this.Delay; }
        public TimeValue GetTimelineResourceDuration() { return this.Duration; }
        public TimelineResourceActionMode GetTimelineResourceActionMode() { return this.ActionMode; }
    }
}

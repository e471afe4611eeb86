/*
 * Computes where each execute on a timeline begins and ends, measured from the timeline start. The
 * base class defines begin as the execute delay and end as begin plus duration. Actual executes
 * take their duration from the resource they run; absolute ones use their stored delay, and
 * relative ones place their delay after the end of the execute they reference.
 */
using System.Collections.Generic;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.Biz.Model.Paper.Timeline
{
    /// <summary>
    /// 时间轴上的一次运作基类
    /// </summary>
    public abstract class TimelineExecuteBase : ITimelineExecute
    {
        public abstract string GetSID();
        public abstract string GetName();
        public abstract ITimelineResource GetExecuteResource();
        public abstract TimeValue GetExecuteDelay();
        public abstract TimeValue GetExecuteDuration();
        public abstract Timeline GetTimeline();

        /// <summary>
        /// 从时间轴开始计的开始时刻
        /// </summary>
        public TimeValue GetBegin()
        {
            // Begin equals the resolved delay, so for a relative execute it already includes the
            // whole referenced chain.
            return this.GetExecuteDelay();
        }

        /// <summary>
        /// 从时间轴开始计的结束时刻（开始时刻加运作时长）
        /// </summary>
        public TimeValue GetEnd()
        {
            return this.GetBegin() + this.GetExecuteDuration();
        }
    }

    /// <summary>
    /// 实际运作：有标识、名称、延时与运作的资源。
    /// </summary>
    public abstract class ActualTimelineExecute : TimelineExecuteBase
    {
        protected ActualTimelineExecute(string sid, string name, TimeValue delay, ITimelineResource executeResource, Timeline timeline)
        {
            this.SID = sid;
            this.Name = name;
            this.Delay = delay;
            this.ExecuteResource = executeResource;
            this.Timeline = timeline;
        }

        public string SID { get; set; }
        public string Name { get; set; }
        public TimeValue Delay { get; set; }
        public ITimelineResource ExecuteResource { get; set; }
        public Timeline Timeline { get; set; }

        public override string GetSID() { return this.SID; }
        public override string GetName() { return this.Name; }
        public override ITimelineResource GetExecuteResource() { return this.ExecuteResource; }
        public override Timeline GetTimeline() { return this.Timeline; }

        /// <summary>
        /// 运作时长为资源的时长
        /// </summary>
        public override TimeValue GetExecuteDuration()
        {
            // With no resource the execute lasts TimeValue.Zero, so its begin and end coincide.
            return this.ExecuteResource == null ? TimeValue.Zero : this.ExecuteResource.GetTimelineResourceDuration();
        }
    }

    /// <summary>
    /// 绝对运作：延时从时间轴开始计。
    /// </summary>
    public class AbsoluteTimelineExecute : ActualTimelineExecute
    {
        public AbsoluteTimelineExecute(string sid, string name, TimeValue delay, ITimelineResource executeResource, Timeline timeline)
            : base(sid, name, delay, executeResource, timeline)
        {
        }

        public override TimeValue GetExecuteDelay()
        {
            return this.Delay;
        }
    }

    /// <summary>
    /// 相对运作：延时从所引用的运作结束时计；没有引用时从时间轴开始计。
    /// </summary>
    public class RelativeTimelineExecute : ActualTimelineExecute
    {
        public RelativeTimelineExecute(string sid, string name, TimeValue delay, ActualTimelineExecute timelineExecuteRef, ITimelineResource executeResource, Timeline timeline)
            : base(sid, name, delay, executeResource, timeline)
        {
            this.TimelineExecuteRef = timelineExecuteRef;
        }

        public ActualTimelineExecute TimelineExecuteRef { get; set; }

        public override TimeValue GetExecuteDelay()
        {
            if (this.TimelineExecuteRef == null)
            {
                return this.Delay;
            }
            // E.g. a referenced absolute execute with delay 5 and a resource lasting 10 ends at
            // 15, so an own delay of 2 starts this execute at 17. The reference's delay is itself
            // resolved through its own GetExecuteDelay, so chains of relative executes add up. The
            // chain must end at an absolute execute or at one with no reference, since a cycle
            // would recurse without end.
            return this.TimelineExecuteRef.GetExecuteDelay() + this.TimelineExecuteRef.GetExecuteDuration() + this.Delay;
        }
    }

    /// <summary>
    /// Holds executes of any kind through the base type, so begin and end are read the same way for
    /// each.
    /// </summary>
    public class TimelineExecuteCollection : List<TimelineExecuteBase>
    {
        public TimelineExecuteCollection() { }

        public TimelineExecuteCollection(IEnumerable<TimelineExecuteBase> collection) : base(collection) { }
    }
}

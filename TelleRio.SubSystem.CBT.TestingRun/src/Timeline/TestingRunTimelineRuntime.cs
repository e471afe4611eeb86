#region Using Directives

using System;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Infrastructure.DataType;

#endregion

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    public class TestingRunTimelineRuntime
    {
        #region Public Methods

        /// <summary>
        /// Advances elapsed time, starts executes whose window [begin, end) contains it and stops
        /// those past end. With begin 10 and end 20, it starts at 10 and stops at 20. An execute
        /// whose resource has no duration (Empty, as paper package conversion writes the play
        /// resources) has no end: it starts at its begin and runs until the timeline stops.
        /// </summary>
        public void OnTestingTimeTick(TimeValue tickDuration)
        {
            timelineDuration = timelineDuration + tickDuration;
            String sid;
            TimeValue begin, end;
            foreach (var timelineExecute in Timeline.EnumTimelineExecutes())
            {
                sid = timelineExecute.GetSID();
                begin = timelineExecute.GetBegin();
                end = timelineExecute.GetEnd();
                if (timelineDuration >= begin && (timelineDuration < end || TimeValue.IsEmpty(end)) &&
                    !TimelineTaskPool.ContainsTimelineExecute(sid))
                {
                    TimelineTaskPool.StartTimelineExecute(timelineExecute);
                }
                if (timelineDuration >= end && TimelineTaskPool.ContainsTimelineExecute(sid))
                {
                    TimelineTaskPool.StopTimelineExecute(sid);
                }
            }
            TimelineTaskPool.OnTimelineExecuteTick(timelineDuration);
        }

        /// <summary>
        /// Must be called before ticks; the constructor sets the duration to Empty, not Zero.
        /// </summary>
        public void StartRunning()
        {
            timelineDuration = TimeValue.Zero;
        }

        /// <summary>
        /// Clears running executes but leaves the elapsed time unchanged until StartRunning resets
        /// it.
        /// </summary>
        public void StopRunning()
        {
            TimelineTaskPool.ClearTimelineExecutes();
        }

        #endregion Public Methods

        #region Public Properties

        public Biz.Model.Paper.Timeline.Timeline Timeline { get; protected set; }

        public TestingRunTimelineExecuteTaskPool TimelineTaskPool { get; protected set; }

        #endregion Public Properties

        #region Public Constructors

        public TestingRunTimelineRuntime(Biz.Model.Paper.Timeline.Timeline timeline)
        {
            Timeline = timeline;
            TimelineTaskPool = new TestingRunTimelineExecuteTaskPool();
            timelineDuration = TimeValue.Empty;
        }

        #endregion Public Constructors

        #region Private Fields

        /// <summary>
        /// 时间轴运行时间。
        /// </summary>
        private TimeValue timelineDuration;

        #endregion Private Fields

    }
}

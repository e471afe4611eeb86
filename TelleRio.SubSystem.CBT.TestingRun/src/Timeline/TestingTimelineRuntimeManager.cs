/*
 * Runs every timeline of a paper together: the constructor makes one runtime per timeline, and
 * start, tick and stop are forwarded to each runtime in list order.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    /// <summary>
    /// 试卷时间轴运行管理：试卷的每条时间轴一个运行时，统一开始、计时与停止。
    /// </summary>
    public class TestingTimelineRuntimeManager
    {
        public TestingTimelineRuntimeManager(PaperTimeline paperTimeline)
        {
            Runtimes = new List<TestingRunTimelineRuntime>();
            // A null paper timeline leaves the list empty, so the later calls do nothing.
            if (paperTimeline != null)
            {
                foreach (Biz.Model.Paper.Timeline.Timeline timeline in paperTimeline.EnumTimelines())
                {
                    Runtimes.Add(new TestingRunTimelineRuntime(timeline));
                }
            }
        }

        public List<TestingRunTimelineRuntime> Runtimes { get; protected set; }

        public void StartRunning()
        {
            // List.ForEach stops at the first runtime that throws, leaving the remaining runtimes
            // not started.
            Runtimes.ForEach(runtime => runtime.StartRunning());
        }

        public void OnTestingTimeTick(TimeValue tickDuration)
        {
            Runtimes.ForEach(runtime => runtime.OnTestingTimeTick(tickDuration));
        }

        public void StopRunning()
        {
            Runtimes.ForEach(runtime => runtime.StopRunning());
        }
    }
}

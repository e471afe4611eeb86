/*
 * Tracks the timeline executes that are playing. Starting one asks the current audio or video
 * player to play its resource, then records a task and the resource under the execute's SID in two
 * parallel dictionaries. Ticks are passed to every task. Stopping removes both entries, then stops
 * the task and the player.
 */
using System.Collections.Generic;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    /// <summary>
    /// 正在执行的时间轴任务池：开始时按资源族播放音频或视频，结束时停止。
    /// 播放器取自 TestingRunTimelineRuntimeContext.Current。
    /// </summary>
    public class TestingRunTimelineExecuteTaskPool
    {
        private Dictionary<string, TestingRunTimelineExecuteTaskBase> tasks = new Dictionary<string, TestingRunTimelineExecuteTaskBase>();

        private Dictionary<string, ITimelineResource> resources = new Dictionary<string, ITimelineResource>();

        public bool ContainsTimelineExecute(string sid)
        {
            return tasks.ContainsKey(sid);
        }

        /// <summary>
        /// 非音频、视频播放族的资源不建任务。
        /// </summary>
        public void StartTimelineExecute(TimelineExecuteBase timelineExecute)
        {
            ITimelineResource resource = timelineExecute.GetExecuteResource();
            ResourceFamily family = resource.GetTimelineResourceFamily();
            TestingRunTimelineExecuteTaskBase task;
            if (ResourceFamily.AudioPlays.Exists(family))
            {
                IAudioResourcePlay player = TestingRunTimelineRuntimeContext.Current.AudioResourcePlayProvider.GetAudioResourcePlay();
                task = new TestingRunAudioPlayTimelineExecuteTask(timelineExecute, player);
                player.PlayAudio(resource);
            }
            else if (ResourceFamily.VideoPlays.Exists(family))
            {
                IVideoResourcePlay player = TestingRunTimelineRuntimeContext.Current.VideoResourcePlayProvider.GetVideoResourcePlay();
                task = new TestingRunVideoPlayTimelineExecuteTask(timelineExecute, player);
                player.PlayVideo(resource);
            }
            else
            {
                return;
            }
            // Dictionary.Add throws on a SID already in the pool, and by then playback has
            // started; ContainsTimelineExecute tells whether a SID is present.
            tasks.Add(timelineExecute.GetSID(), task);
            resources.Add(timelineExecute.GetSID(), resource);
        }

        public void StopTimelineExecute(string sid)
        {
            // The indexers throw KeyNotFoundException for an unknown SID. Both entries are removed
            // before Stop, so they are gone even if stopping throws.
            TestingRunTimelineExecuteTaskBase task = tasks[sid];
            ITimelineResource resource = resources[sid];
            tasks.Remove(sid);
            resources.Remove(sid);
            task.Stop();
            // Only audio and video tasks are ever added, so any task that is not an audio task is
            // stopped as video.
            if (task is TestingRunAudioPlayTimelineExecuteTask)
            {
                TestingRunTimelineRuntimeContext.Current.AudioResourcePlayProvider.GetAudioResourcePlay().StopAudio(resource);
            }
            else
            {
                TestingRunTimelineRuntimeContext.Current.VideoResourcePlayProvider.GetVideoResourcePlay().StopVideo(resource);
            }
        }

        public void OnTimelineExecuteTick(TimeValue timelineDuration)
        {
            // Starting or stopping an execute from inside OnExecuteTick would change the
            // dictionary during enumeration and throw InvalidOperationException.
            foreach (TestingRunTimelineExecuteTaskBase task in tasks.Values)
            {
                task.OnExecuteTick(timelineDuration);
            }
        }

        public void ClearTimelineExecutes()
        {
            // The keys are copied first because StopTimelineExecute removes entries from the
            // dictionary being walked.
            foreach (string sid in new List<string>(tasks.Keys))
            {
                StopTimelineExecute(sid);
            }
        }
    }
}

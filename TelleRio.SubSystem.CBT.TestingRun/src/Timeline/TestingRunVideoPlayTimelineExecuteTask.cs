/*
 * Extends the timeline task base with a video player that is supplied at construction and kept
 * privately. Only this class and its subclasses can read the player or replace it, through the
 * protected accessors.
 */
using System.Diagnostics;

using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
    public class TestingRunVideoPlayTimelineExecuteTask: TestingRunTimelineExecuteTaskBase
    {
        //-----------------------------------------------------------------------
        // 数据成员:

        private IVideoResourcePlay videoResourcePlayer;

        //-----------------------------------------------------------------------
        public TestingRunVideoPlayTimelineExecuteTask(TimelineExecuteBase timelineExecute,
            IVideoResourcePlay videoResourcePlayer)
            :base(timelineExecute)
        {
            this.SetVideoResourcePlayer(videoResourcePlayer);
        }

        //-----------------------------------------------------------------------
        // Get、Set函数
        protected void SetVideoResourcePlayer(IVideoResourcePlay videoResourcePlayer)
        {
            // The null check exists only in debug builds; in a release build a null player is
            // accepted and stored.
            Debug.Assert(null != videoResourcePlayer);
            this.videoResourcePlayer = videoResourcePlayer;
        }
        protected IVideoResourcePlay GetVideoResourcePlayer()
        {
            return this.videoResourcePlayer;
        }

        //-----------------------------------------------------------------------

    }
}

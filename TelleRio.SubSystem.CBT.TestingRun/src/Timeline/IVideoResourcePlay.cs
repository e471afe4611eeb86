/*
 * Declares play, pause and stop of video for one ITimelineResource, plus pause and stop across all
 * videos.
 */
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface IVideoResourcePlay
	{
		void PlayVideo(ITimelineResource timelineResource);
		void PauseVideo(ITimelineResource timelineResource);
        void PauseAllVideos();
		void StopVideo(ITimelineResource timelineResource);
        void StopAllVideos();
	}
}

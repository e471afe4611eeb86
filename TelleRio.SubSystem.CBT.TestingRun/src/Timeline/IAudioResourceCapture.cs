/*
 * Declares start, pause and stop of audio capture, each applied to a given ITimelineResource.
 */
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface IAudioResourceCapture
	{
		void StartCaptureAudio(ITimelineResource timelineResource);
		void PauseCaptureAudio(ITimelineResource timelineResource);
		void StopCaptureAudio(ITimelineResource timelineResource);
	}
}

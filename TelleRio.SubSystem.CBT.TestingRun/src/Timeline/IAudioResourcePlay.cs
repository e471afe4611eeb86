/*
 * Declares play, pause and stop of audio for one ITimelineResource, plus pause and stop across all
 * audios.
 */
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface IAudioResourcePlay
	{
		void PlayAudio(ITimelineResource timelineResource);
		void PauseAudio(ITimelineResource timelineResource);
        void PauseAllAudios();
		void StopAudio(ITimelineResource timelineResource);
        void StopAllAudios();
	}
}

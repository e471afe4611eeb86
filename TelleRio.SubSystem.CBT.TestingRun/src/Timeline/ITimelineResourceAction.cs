/*
 * Declares start, pause and stop for one ITimelineResource, plus pause and stop for all resources
 * at once; the handler delegates in this namespace share these signatures.
 */
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface ITimelineResourceAction
	{
		void StartResource(ITimelineResource timelineResource);
		void PauseResource(ITimelineResource timelineResource);
		void PauseAllResources();
		void StopResource(ITimelineResource timelineResource);
		void StopAllResources();
	}
}

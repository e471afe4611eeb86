/*
 * Delegate with the signature of ITimelineResourceAction.StartResource, taking one timeline
 * resource.
 */
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public delegate void StartResourceHandler(ITimelineResource timelineResource);
}

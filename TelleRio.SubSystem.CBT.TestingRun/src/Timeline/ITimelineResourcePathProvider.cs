/*
 * Declares a provider that returns the path string for an ITimelineResource.
 */
using System;
using TelleRio.Biz.Model.Paper.Timeline;

namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface ITimelineResourcePathProvider
	{
		String GetTimelineResourcePath(ITimelineResource timelineResource);
	}
}

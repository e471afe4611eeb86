/*
 * Delegate with the parameterless signature of ITimelineResourceAction.StopAllResources.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public delegate void StopAllResourcesHandler();
}

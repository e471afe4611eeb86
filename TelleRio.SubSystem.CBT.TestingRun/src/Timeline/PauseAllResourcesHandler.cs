/*
 * Delegate with the parameterless signature of ITimelineResourceAction.PauseAllResources.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public delegate void PauseAllResourcesHandler();
}

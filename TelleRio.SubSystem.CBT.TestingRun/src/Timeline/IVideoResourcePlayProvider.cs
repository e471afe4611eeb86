/*
 * Declares a provider that hands out an IVideoResourcePlay instance.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface IVideoResourcePlayProvider
	{
		IVideoResourcePlay GetVideoResourcePlay();
	}
}

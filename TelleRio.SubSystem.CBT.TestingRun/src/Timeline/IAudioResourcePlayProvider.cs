/*
 * Declares a provider that hands out an IAudioResourcePlay instance.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface IAudioResourcePlayProvider
	{
		IAudioResourcePlay GetAudioResourcePlay();
	}
}

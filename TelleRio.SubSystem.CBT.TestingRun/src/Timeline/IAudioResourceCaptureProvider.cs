/*
 * Declares a provider that hands out an IAudioResourceCapture instance.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Timeline
{
	public interface IAudioResourceCaptureProvider
	{
		IAudioResourceCapture GetAudioResourceCapture();
	}
}

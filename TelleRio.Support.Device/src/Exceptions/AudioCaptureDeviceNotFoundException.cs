/*
 * Raised when recording is asked for and no audio capture device (microphone) is present.
 */
namespace TelleRio.Support.Device.Exceptions
{
    public class AudioCaptureDeviceNotFoundException : DeviceException
    {
        public AudioCaptureDeviceNotFoundException() : base("No audio capture device was found.") { }
    }
}

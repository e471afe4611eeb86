/*
 * Signature for handlers that receive a volume change and its arguments.
 */
namespace TelleRio.Support.Device.Models.Volume
{
    public delegate void VolumeChangedEventHandler(object sender, VolumeChangedEventArgs e);
}

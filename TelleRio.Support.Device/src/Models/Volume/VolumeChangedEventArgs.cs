/*
 * Carries the volume value that was just set to the handlers that are notified of a volume change.
 */
using System;

namespace TelleRio.Support.Device.Models.Volume
{
    public class VolumeChangedEventArgs : EventArgs
    {
        public VolumeValue NewValue { get; protected set; }

        public VolumeChangedEventArgs(VolumeValue newValue)
        {
            NewValue = newValue;
        }
    }
}

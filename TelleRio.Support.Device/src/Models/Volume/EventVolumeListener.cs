/*
 * Connects the static volume registry to a .NET event. It registers itself when constructed,
 * forwards each change to its VolumeChanged handlers, and stays registered until Dispose
 * unregisters it.
 */
using System;

namespace TelleRio.Support.Device.Models.Volume
{
    public class EventVolumeListener : IVolumeListener, IDisposable
    {
        public event VolumeChangedEventHandler VolumeChanged;

        public void OnVolumeChanged(object sender, VolumeChangedEventArgs e)
        {
            if (VolumeChanged != null)
            {
                VolumeChanged(sender, e);
            }
        }

        public EventVolumeListener()
        {
            Volume.RegistListener(this);
        }

        public void Dispose()
        {
            Volume.UnRegistListener(this); 
        }
    }
}

/*
 * Keeps the current volume as static state, starting at 50 percent, along with a list of
 * listeners. UpdateVolume stores the new value first and then calls every listener with the same
 * event arguments.
 */
namespace TelleRio.Support.Device.Models.Volume
{
    public class Volume
    {
        private static VolumeListenerCollection _volumeListeners = new VolumeListenerCollection();

        public static VolumeValue CurrentValue { get; private set; }

        static Volume()
        {
            CurrentValue = VolumeValue.Percent50();
        }

        public static void RegistListener(IVolumeListener volumeListener)
        {
            // Registering the same listener twice has no effect, so it is called once per update.
            if (!_volumeListeners.Contains(volumeListener))
            {
                _volumeListeners.Add(volumeListener);
            }
        }

        public static bool UnRegistListener(IVolumeListener volumeListener)
        {
            return _volumeListeners.Remove(volumeListener);
        }

        public static void UpdateVolume(object sender, VolumeValue volumeValue)
        {
            CurrentValue = volumeValue;
            var args = new VolumeChangedEventArgs(CurrentValue);
            foreach (IVolumeListener volumeListener in _volumeListeners)
            {
                volumeListener.OnVolumeChanged(sender, args);
            }
        }

        /// <summary>
        /// The constructor is private because every member is static.
        /// </summary>
        private Volume() {}
    }
}

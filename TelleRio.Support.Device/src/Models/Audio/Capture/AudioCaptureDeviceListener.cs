/*
 * Watches for audio recording devices. Between Start and Stop, a one-second WinForms timer
 * enumerates the DirectSound capture devices on each tick. It raises DeviceListening with the
 * total count and the count that have a non-empty driver GUID. The static method answers the same
 * question once, without the timer.
 */
using System;
using TelleRio.Support.Device.Exceptions;
using TelleRio.Support.Device.Models.Device;
using Microsoft.DirectX.DirectSound;

namespace TelleRio.Support.Device.Models.Audio.Capture
{
    public class AudioCaptureDeviceListener
    {
        private System.Windows.Forms.Timer timer;

        public static bool ExistAudioCaptureDevice()
        {
            CaptureDevicesCollection devicesCollection = new CaptureDevicesCollection();
            for (int i = 0; i < devicesCollection.Count; i++)
            {
                DeviceInformation deviceInformation = devicesCollection[i];
                Guid driverGuid = deviceInformation.DriverGuid;

                // DirectSound lists the primary capture driver with an empty GUID, so that entry
                // is skipped. The first entry with a real driver GUID makes the result true.
                if (!driverGuid.Equals(Guid.Empty))
                {
                    return true;
                }
            }

            return false;
        }

        public event DeviceListeningEventHandler DeviceListening;
        protected void OnDeviceListening(object sender, DeviceListeningEventArgs e)
        {
            if (DeviceListening != null)
            {
                DeviceListening(sender, e);
            }
        }

        public AudioCaptureDeviceListener()
        {
            this.timer = new System.Windows.Forms.Timer();
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(OnTick);
        }

        private void OnTick(object sender, EventArgs e)
        {
            try
            {
                int validCount = 0;
                CaptureDevicesCollection devicesCollection = new CaptureDevicesCollection();
                for (int i = 0; i < devicesCollection.Count; i++)
                {
                    DeviceInformation deviceInformation = devicesCollection[i];
                    Guid driverGuid = deviceInformation.DriverGuid;

                    if (!driverGuid.Equals(Guid.Empty))
                    {
                        validCount++;
                    }
                }

                // For example, one empty-GUID entry plus one device gives a total of 2 and a valid
                // count of 1.
                OnDeviceListening(this, new DeviceListeningEventArgs(devicesCollection.Count, validCount));
            }
            catch (DeviceException)
            {
                // A DeviceException during the poll, or from a handler, ends this tick without an
                // event. The next tick tries again.
                return;
            }
        }

        public void Start()
        {
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }
    }
}

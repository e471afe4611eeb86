/*
 * Checks once whether an audio recording device exists. It enumerates the DirectSound capture
 * devices and returns true on the first one with a non-empty driver GUID. The private constructor
 * keeps the class from being created.
 */
using System;
using Microsoft.DirectX.DirectSound;

namespace TelleRio.Support.Device.Models.Device
{
    public class CaptureDevice
    {
        public static bool ExistAudioCaptureDevice()
        {
            CaptureDevicesCollection devicesCollection = new CaptureDevicesCollection();
            for (int i = 0; i < devicesCollection.Count; i++)
            {
                DeviceInformation deviceInformation = devicesCollection[i];
                Guid driverGuid = deviceInformation.DriverGuid;

                if (!driverGuid.Equals(Guid.Empty))
                {
                    return true;
                }
            }

            return false;
        }

        private CaptureDevice() {}
    }
}

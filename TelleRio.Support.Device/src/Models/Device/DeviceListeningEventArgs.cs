/*
 * One poll of the capture devices: how many are listed and how many of them have a driver.
 */
using System;

namespace TelleRio.Support.Device.Models.Device
{
    public class DeviceListeningEventArgs : EventArgs
    {
        public int Count { get; private set; }
        public int ValidCount { get; private set; }

        public DeviceListeningEventArgs(int count, int validCount)
        {
            this.Count = count;
            this.ValidCount = validCount;
        }
    }
}

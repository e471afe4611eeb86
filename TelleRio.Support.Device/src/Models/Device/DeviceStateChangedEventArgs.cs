/*
 * Tells the handlers of DeviceStateChangedEventHandler that a device's state changed.
 */
using System;

namespace TelleRio.Support.Device.Models.Device
{
    public class DeviceStateChangedEventArgs : EventArgs
    {
    }
}

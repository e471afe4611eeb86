/*
 * The base of the device errors: a device that cannot be opened or used, with the reason as text.
 */
using System;

namespace TelleRio.Support.Device.Exceptions
{
    public class DeviceException : Exception
    {
        public DeviceException() : base() { }
        public DeviceException(string message) : base(message) { }
    }
}

/*
 * Defines a device exception type that carries no data beyond its type.
 */
namespace TelleRio.Support.Device.Exceptions
{
    public class BufferNotCreatedException : DeviceException
    {
        public BufferNotCreatedException() : base() { }
    }
}

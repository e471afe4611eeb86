/*
 * Stand-in for Microsoft.DirectX.DirectSound (Managed DirectX sound capture). These machines have
 * no sound capture device, so the device list is empty; the other types only let the capture code
 * compile and run.
 */
using System;

namespace Microsoft.DirectX.DirectSound
{
    public enum WaveFormatTag { Pcm = 1 }
    public enum LockFlag { None = 0 }

    public struct WaveFormat
    {
        public WaveFormatTag FormatTag;
        public int SamplesPerSecond;
        public short BitsPerSample;
        public short Channels;
        public short BlockAlign;
        public int AverageBytesPerSecond;
    }

    public struct DeviceInformation
    {
        public Guid DriverGuid;
        public string Description;
    }

    public class CaptureDevicesCollection
    {
        private readonly DeviceInformation[] devices = new DeviceInformation[0];

        public int Count { get { return devices.Length; } }
        public DeviceInformation this[int index] { get { return devices[index]; } }
    }

    public class Capture
    {
        public Capture(Guid driverGuid) { }
    }

    public class CaptureBufferDescription
    {
        public int BufferBytes;
        public WaveFormat Format;
    }

    public class CaptureBuffer : IDisposable
    {
        private readonly int size;

        public CaptureBuffer(CaptureBufferDescription description, Capture device)
        {
            this.size = description.BufferBytes;
        }

        public void Start(bool looping) { }
        public void Stop() { }

        public void GetCurrentPosition(out int capturePosition, out int readPosition)
        {
            // Both positions stay zero, so polling code never sees captured data arrive, unlike a
            // DirectSound buffer, whose capture position advances once started.
            capturePosition = 0;
            readPosition = 0;
        }

        public object Read(int offset, Type returnedDataType, LockFlag flag, params int[] ranks)
        {
            return Array.CreateInstance(returnedDataType, ranks);
        }

        public void Dispose() { }
    }

    public struct BufferPositionNotify
    {
        public int Offset;
        public IntPtr EventNotifyHandle;
    }

    public class Notify : IDisposable
    {
        public Notify(CaptureBuffer buffer) { }
        public void SetNotificationPositions(BufferPositionNotify[] positions, int count) { }
        public void Dispose() { }
    }
}

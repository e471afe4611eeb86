/*
 * Carries one level reading, scaled 0 to 200 by SampleNotifyCaptureDataOutput, from a captured
 * chunk to the event's handlers.
 */
using System;

namespace TelleRio.Support.Device.Models.Audio.Capture
{
    public class CaptureNotifyEventArgs : EventArgs
    {
        /// <summary>
        /// 捕捉したボリューム
        /// </summary>
        public int VolumeSample { get; private set; }

        public CaptureNotifyEventArgs(int volumeSample)
        {
            this.VolumeSample = volumeSample;
        }
    }
}

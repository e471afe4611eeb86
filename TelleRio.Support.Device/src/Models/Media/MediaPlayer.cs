/*
 * Defines the common contract for the audio and video players: loading by file name, volume, play,
 * pause, stop, and position and duration queries. Derived players raise the position, finish and
 * load notifications through the protected On methods. Those methods do nothing when no handler is
 * attached.
 */
using System;

namespace TelleRio.Support.Device.Models.Media
{
    public abstract class MediaPlayer
    {
        public event EventHandler PositionChanged;
        protected void OnPositionChanged()
        {
            if (PositionChanged != null)
            {
                PositionChanged(this, new EventArgs());
            }
        }

        public event EventHandler PlayFinished;
        protected void OnPlayFinished()
        {
            if (PlayFinished != null)
            {
                PlayFinished(this, new EventArgs());
            }
        }

        public event EventHandler ResourceLoaded;
        protected void OnResourceLoaded()
        {
            if (ResourceLoaded != null)
            {
                ResourceLoaded(this, new EventArgs());
            }
        }

        /// <summary>
        /// Checked when playback reaches the end. It defaults to false, so a finished file is
        /// stopped and released rather than kept for another pass.
        /// </summary>
        public bool IsLoop { get; set; }

        public MediaPlayer()
        {
            IsLoop = false;
        }

        public abstract string FileName { get; set; }
        public abstract int Volume { get; set; }
        public abstract void Clear();

        public abstract void Play();
        public abstract void Pause();
        public abstract void Stop();

        public abstract double GetPosition();
        public abstract double GetDuration();

        public abstract bool IsPlaying();
    }
}

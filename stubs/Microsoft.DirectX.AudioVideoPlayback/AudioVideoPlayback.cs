/*
 * Stand-in for Microsoft.DirectX.AudioVideoPlayback (Managed DirectX playback), which these machines
 * lack. There is no sound or picture output: a clock runs over the length of the file, which is
 * read from its WAV header (other formats are not played here), and the player's events are raised
 * as it starts, pauses and stops. A video runs the clock of its sound track.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.AudioVideoPlayback
{
    public class Audio : IDisposable
    {
        private readonly Stopwatch clock = new Stopwatch();
        private double origin;

        public Audio(string fileName)
        {
            this.Duration = ReadWaveDuration(fileName);
        }

        public event EventHandler Starting;
        public event EventHandler Stopping;
        public event EventHandler Pausing;

        /// <summary>
        /// Volume is only stored; Managed DirectX takes it in hundredths of a decibel and applies
        /// it to the output.
        /// </summary>
        public int Volume { get; set; }
        public double Duration { get; private set; }

        public double CurrentPosition
        {
            // The position stops at Duration, but the clock keeps running and no end event is
            // raised; Managed DirectX also stops playback at the end.
            get { return Math.Min(this.Duration, this.origin + this.clock.Elapsed.TotalSeconds); }
            set
            {
                this.origin = value;
                if (this.clock.IsRunning) this.clock.Restart(); else this.clock.Reset();
            }
        }

        public void Play()
        {
            this.clock.Start();
            Starting?.Invoke(this, EventArgs.Empty);
        }

        public void Pause()
        {
            this.clock.Stop();
            Pausing?.Invoke(this, EventArgs.Empty);
        }

        public void Stop()
        {
            this.clock.Reset();
            this.origin = 0;
            Stopping?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            this.clock.Stop();
        }

        private static double ReadWaveDuration(string fileName)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "RIFF")
                {
                    // Any file that is not RIFF throws here; Managed DirectX would open it through
                    // DirectShow.
                    throw new InvalidDataException("Only WAV files can be played here: " + fileName);
                }
                reader.ReadBytes(8);
                int bytesPerSecond = 0;
                while (reader.BaseStream.Length - reader.BaseStream.Position >= 8)
                {
                    string chunk = Encoding.ASCII.GetString(reader.ReadBytes(4));
                    int size = reader.ReadInt32();
                    if (chunk == "data")
                    {
                        return bytesPerSecond == 0 ? 0 : (double)size / bytesPerSecond;
                    }
                    if (chunk == "fmt ")
                    {
                        reader.ReadBytes(8);
                        bytesPerSecond = reader.ReadInt32();
                        size -= 12;
                    }
                    reader.BaseStream.Seek(size, SeekOrigin.Current);
                }
                return 0;
            }
        }
    }

    public class Video : IDisposable
    {
        public Video(string fileName)
        {
            this.Audio = new Audio(fileName);
        }

        public event EventHandler Starting { add { Audio.Starting += value; } remove { Audio.Starting -= value; } }
        public event EventHandler Stopping { add { Audio.Stopping += value; } remove { Audio.Stopping -= value; } }
        public event EventHandler Pausing { add { Audio.Pausing += value; } remove { Audio.Pausing -= value; } }

        public Audio Audio { get; private set; }
        /// <summary>
        /// Owner is only kept; no picture is drawn into it, where Managed DirectX renders the video
        /// into that control.
        /// </summary>
        public Control Owner { get; set; }
        public double Duration { get { return Audio.Duration; } }
        public double CurrentPosition { get { return Audio.CurrentPosition; } set { Audio.CurrentPosition = value; } }

        public void Play() { Audio.Play(); }
        public void Pause() { Audio.Pause(); }
        public void Stop() { Audio.Stop(); }
        public void Dispose() { Audio.Dispose(); }
    }
}

/*
 * Plays an audio file through DirectX AudioVideoPlayback. The file is loaded on the first Play and
 * released on Stop, on Clear or when a new file name is set. While a file is loaded, a nested
 * listener checks the position once a second and also on start, stop and pause; it raises
 * PositionChanged when the position moves and PlayFinished at the end. The volume is cached, so it
 * can be set before loading and is applied when the audio is created. IsPlaying is true whenever a
 * file is loaded, whether or not it is paused.
 */
using System;
using System.Diagnostics;
using Microsoft.DirectX.AudioVideoPlayback;
using TelleRio.Support.Device.Models.Media;

namespace TelleRio.Support.Device.Models.Audio.Play
{
    public class AudioPlayer : MediaPlayer
    {
        private int volume;
        private string fileName;
        private Microsoft.DirectX.AudioVideoPlayback.Audio audio;
        private AudioPlayerPositionListener audioPlayerPositionListener;

        /// <summary>
        /// The setter stores the value and pushes it to the loaded audio. With nothing loaded, Play
        /// applies the stored value when it creates the audio.
        /// </summary>
        public override int Volume
        {
            get { return volume; }
            set
            {
                volume = value;
                if (HasSource())
                {
                    audio.Volume = value;
                }
            }
        }

        public override string FileName
        {
            get { return fileName; }
            // Releases any loaded audio first, so the next Play opens the new file from its start
            // instead of resuming the old one.
            set
            {
                ClearSource();
                fileName = value;
            }
        }

        public AudioPlayer()
        {
            audio = null;
            audioPlayerPositionListener = null;
        }

        /// <summary>
        /// The listener's timer is stopped, then the audio is dropped before it is stopped and
        /// disposed, so a position check raised by the stop finds no audio. Afterwards HasSource is
        /// false, and the position and duration queries return 0.
        /// </summary>
        protected void ClearSource()
        {
            if (HasSource())
            {
                audioPlayerPositionListener.StopListen();
                audioPlayerPositionListener = null;

                Microsoft.DirectX.AudioVideoPlayback.Audio stoppedAudio = audio;
                audio = null;
                stoppedAudio.Stop();
                stoppedAudio.Dispose();
            }
        }

        protected bool HasSource()
        {
            return (audio != null);
        }

        #region class AudioPlayerPositionListener
        /// <summary>
        /// Watches the owning player's audio with a one-second WinForms timer, which ticks on the
        /// UI thread. It also checks on the audio's Starting, Stopping and Pausing events, so state
        /// changes are reported without waiting for the next tick.
        /// </summary>
        public class AudioPlayerPositionListener
        {
            private AudioPlayer audioPlayer;
            private System.Windows.Forms.Timer timer;
            private double lastPosition;

            private AudioPlayerPositionListener()
            {
                this.timer = new System.Windows.Forms.Timer();
                this.timer.Interval = 1000;
                this.timer.Tick += new EventHandler(OnTimerTick);
            }

            public AudioPlayerPositionListener(AudioPlayer audioPlayer)
                : this()
            {
                Debug.Assert(audioPlayer != null);
                Debug.Assert(audioPlayer.audio != null);

                this.audioPlayer = audioPlayer;
                this.audioPlayer.audio.Starting += new EventHandler(OnAudioStarting);
                this.audioPlayer.audio.Stopping += new EventHandler(OnAudioStopping);
                this.audioPlayer.audio.Pausing += new EventHandler(OnAudioPausing);

                // NaN is never equal to a real position, so the first check always raises
                // PositionChanged.
                lastPosition = double.NaN;
            }

            private void OnAudioPausing(object sender, EventArgs e)
            {
                CheckPosition();
            }

            private void OnAudioStopping(object sender, EventArgs e)
            {
                CheckPosition();
            }

            private void OnAudioStarting(object sender, EventArgs e)
            {
                CheckPosition();
            }

            private void OnTimerTick(object sender, EventArgs e)
            {
                CheckPosition();
            }
            protected void CheckPosition()
            {
                // Covers a check that arrives after the player has released its audio.
                if (audioPlayer.audio == null)
                {
                    return;
                }

                if (!audioPlayer.audio.CurrentPosition.Equals(lastPosition))
                {
                    lastPosition = audioPlayer.audio.CurrentPosition;

                    audioPlayer.OnPositionChanged();
                }
                // At the end of the file: report the finish, rewind to 0, and, unless looping,
                // call Stop. Stop releases the audio and stops this listener's timer.
                if (audioPlayer.audio.CurrentPosition >= audioPlayer.audio.Duration)
                {
                    audioPlayer.OnPlayFinished();
                    audioPlayer.audio.CurrentPosition = 0;
                    if (!audioPlayer.IsLoop)
                    {
                        audioPlayer.Stop();
                    }
                }
            }

            public void StartListen()
            {
                timer.Start();
            }

            public void StopListen()
            {
                timer.Stop();
            }
        }
        #endregion

        public override void Clear()
        {
            ClearSource();
        }

        public override void Play()
        {
            if (!HasSource())
            {
                // This is the first Play after loading or stopping. It opens the file, applies the
                // cached volume and raises ResourceLoaded before playback starts. It creates the
                // listener only after the audio exists, because the listener's constructor
                // subscribes to the audio's events.
                this.audio = new Microsoft.DirectX.AudioVideoPlayback.Audio(this.FileName);
                this.audio.Volume = this.Volume;

                OnResourceLoaded();

                audioPlayerPositionListener = new AudioPlayerPositionListener(this);
                audioPlayerPositionListener.StartListen();

                this.audio.Play();
            }
            else
            {
                // A loaded source resumes from its current position, as after Pause.
                audio.Play();
            }
        }

        public override void Pause()
        {
            if (HasSource())
            {
                audio.Pause();
            }
        }

        public override void Stop()
        {
            ClearSource();
        }

        public override double GetPosition()
        {
            return (HasSource()) ? audio.CurrentPosition : 0;
        }

        public override double GetDuration()
        {
            return (HasSource()) ? audio.Duration : 0;
        }

        public override bool IsPlaying()
        {
            return (HasSource());
        }
    }
}

/*
 * Plays a video file through DirectX AudioVideoPlayback inside PreviewControl. The video is loaded
 * on the first Play and released on Stop, on Clear or when a new file name is set. A nested
 * listener checks the position once a second and also on start, stop and pause. It raises
 * PositionChanged when the position moves and PlayFinished at the end, then rewinds and stops
 * unless IsLoop is set. IsPlaying is true whenever a video is loaded, whether or not it is paused.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using TelleRio.Support.Device.Models.Media;

namespace TelleRio.Support.Device.Models.Video.Play
{
    public class VideoPlayer : MediaPlayer
    {
        private int volume;
        private string fileName;
        private Microsoft.DirectX.AudioVideoPlayback.Video video;
        private VideoPlayerPositionListener videoPlayerPositionListener;

        /// <summary>
        /// Read only when Play creates the video, so a change affects the next loaded file, not the
        /// current one.
        /// </summary>
        public Control PreviewControl { get; set; }

        public override int Volume
        {
            get { return volume; }
            // Stores the value and, when a video is loaded, sets it on the video's audio track.
            set
            {
                volume = value;
                if (HasSource())
                {
                    video.Audio.Volume = value;
                }
            }
        }

        public override string FileName
        {
            get { return fileName; }
            // Releases the loaded video first, so the next Play opens the new file from its start.
            set
            {
                ClearSource();
                fileName = value;
            }
        }

        public VideoPlayer(Control previewControl)
        {
            video = null;
            PreviewControl = previewControl;
        }

        /// <summary>
        /// Stops the listener's timer, then drops the video before stopping and disposing it, so a
        /// position check raised by the stop finds no video. Afterwards HasSource is false, and the
        /// position and duration queries return 0.
        /// </summary>
        protected void ClearSource()
        {
            if (HasSource())
            {
                videoPlayerPositionListener.StopListen();
                videoPlayerPositionListener = null;

                Microsoft.DirectX.AudioVideoPlayback.Video stoppedVideo = video;
                video = null;
                stoppedVideo.Stop();
                stoppedVideo.Dispose();
            }
        }

        protected bool HasSource()
        {
            return (video != null);
        }

        #region class VideoPlayerPositionListener
        /// <summary>
        /// Uses the same scheme as the audio player's listener: a one-second UI-thread timer plus
        /// checks on the video's Starting, Stopping and Pausing events.
        /// </summary>
        public class VideoPlayerPositionListener
        {
            private VideoPlayer videoPlayer;
            private System.Windows.Forms.Timer timer;
            private double lastPosition;

            private VideoPlayerPositionListener()
            {
                this.timer = new System.Windows.Forms.Timer();
                this.timer.Interval = 1000;
                this.timer.Tick += new EventHandler(OnTimerTick);
            }

            public VideoPlayerPositionListener(VideoPlayer videoPlayer)
                : this()
            {
                Debug.Assert(videoPlayer != null);
                Debug.Assert(videoPlayer.video != null);

                this.videoPlayer = videoPlayer;
                this.videoPlayer.video.Starting += new EventHandler(OnAudioStarting);
                this.videoPlayer.video.Stopping += new EventHandler(OnAudioStopping);
                this.videoPlayer.video.Pausing += new EventHandler(OnAudioPausing);

                // NaN matches no real position, so the first check always reports a position
                // change.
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
                if (videoPlayer.video == null)
                {
                    return;
                }

                if (!videoPlayer.video.CurrentPosition.Equals(lastPosition))
                {
                    lastPosition = videoPlayer.video.CurrentPosition;

                    videoPlayer.OnPositionChanged();
                }
                // End reached: raise PlayFinished, rewind to 0, and then release the video through
                // Stop unless looping.
                if (videoPlayer.video.CurrentPosition >= videoPlayer.video.Duration)
                {
                    videoPlayer.OnPlayFinished();
                    videoPlayer.video.CurrentPosition = 0;
                    if (!videoPlayer.IsLoop)
                    {
                        videoPlayer.Stop();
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
                // Opens the file and attaches it to PreviewControl before raising ResourceLoaded.
                // The listener is created only after this, because its constructor needs the video
                // to exist.
                this.video = new Microsoft.DirectX.AudioVideoPlayback.Video(this.FileName);
                this.video.Owner = this.PreviewControl;
                this.video.Audio.Volume = this.volume;

                OnResourceLoaded();

                videoPlayerPositionListener = new VideoPlayerPositionListener(this);
                videoPlayerPositionListener.StartListen();

                this.video.Play();
            }
            else
            {
                // A loaded video, for example one that was paused, resumes from where it was.
                video.Play();
            }
        }

        public override void Pause()
        {
            if (HasSource())
            {
                video.Pause();
            }
        }

        public override void Stop()
        {
            ClearSource();
        }

        public override double GetPosition()
        {
            return (HasSource()) ? video.CurrentPosition : 0;
        }

        public override double GetDuration()
        {
            return (HasSource()) ? video.Duration : 0;
        }

        public override bool IsPlaying()
        {
            return (HasSource());
        }
    }
}

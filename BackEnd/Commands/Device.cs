/*
 * Commands of 025 Support.Device, where the back end plays the host: open the device settings
 * window, play an audio or video file and print its position, record from the microphone or the
 * camera, watch for microphones and set the volume. The devices run through the DirectX stand-ins;
 * windows need an X display (Xvfb here).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TelleRio.Support.Device.Models.Audio.Capture;
using TelleRio.Support.Device.Models.Audio.Play;
using TelleRio.Support.Device.Models.Media;
using TelleRio.Support.Device.Models.Video.Capture;
using TelleRio.Support.Device.Models.Video.Play;
using TelleRio.Support.Device.Models.Volume;
using TelleRio.Support.Device.Presentations.Setting;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>Runs the message loop, and closes the form (if any), after the given seconds.</summary>
        private static void RunFor(string seconds, Form form = null)
        {
            // A null seconds argument falls back to "5", giving 5000 ms, and "12" gives 12000 ms.
            // A non-numeric value makes int.Parse throw before the loop starts. This is a Windows
            // Forms timer, so it ticks only while a message loop runs.
            var timer = new Timer { Interval = 1000 * int.Parse(seconds ?? "5") };
            // The timer is stopped first so the tick acts once. Closing the form ends
            // Application.Run(form). Without a form, ExitThread ends the bare Application.Run().
            timer.Tick += (s, e) => { timer.Stop(); if (form != null) form.Close(); else Application.ExitThread(); };
            timer.Start();
            // Blocks until the tick above, or the user, ends the loop.
            if (form != null) Application.Run(form); else Application.Run();
        }

        private static int DeviceSettings(string[] args)
        {
            var form = new DeviceSettingForm();
            // When the window appears, this prints its title and, for each tab, the type name of
            // the tab's first control, or "-" for an empty tab. First() throws if the form has no
            // top-level TabControl.
            form.Shown += (s, e) =>
            {
                Console.WriteLine(form.Text);
                foreach (TabPage page in form.Controls.OfType<TabControl>().First().TabPages)
                    Console.WriteLine("  {0}: {1}", page.Text, page.Controls.Count > 0 ? page.Controls[0].GetType().Name : "-");
            };
            // With no seconds argument, the window stays open until the user closes it.
            if (args.Length > 0) RunFor(args[0], form); else Application.Run(form);
            return 0;
        }

        private static int PlayMedia(MediaPlayer player, string fileName, Form form = null)
        {
            player.FileName = fileName;
            player.PositionChanged += (s, e) => Console.WriteLine("position {0:0.0} / {1:0.0} s", player.GetPosition(), player.GetDuration());
            // PlayFinished is the only thing that ends the loop here, so playback always runs to
            // the end with no timeout.
            player.PlayFinished += (s, e) => { Console.WriteLine("finished"); if (form != null) form.Close(); else Application.ExitThread(); };
            // With a form, Play is deferred to Shown so the video panel is on screen before
            // playback starts. Without a form, playback starts at once and a bare loop carries the
            // events.
            if (form != null) { form.Shown += (s, e) => player.Play(); Application.Run(form); }
            else { player.Play(); Application.Run(); }
            return 0;
        }

        private static int PlayAudio(string[] args)
        {
            return PlayMedia(new AudioPlayer(), args[0]);
        }

        private static int PlayVideo(string[] args)
        {
            var form = new Form { Text = args[0] };
            // The panel is parented to the form and fills it. The video player is given it as its
            // drawing surface.
            return PlayMedia(new VideoPlayer(new Panel { Dock = DockStyle.Fill, Parent = form }), args[0], form);
        }

        private static int RecordAudio(string[] args)
        {
            var recorder = new AudioRecorder();
            recorder.AfterCaptureNotified += (s, e) => Console.WriteLine("level {0}", e.VolumeSample);
            // The position is read in ticks and divided by TimeSpan.TicksPerSecond (10,000,000) to
            // print seconds.
            recorder.PositionChanged += (s, e) => Console.WriteLine("recorded {0:0.0} s", recorder.GetPosition() / TimeSpan.TicksPerSecond);
            // The source must be set before Start.
            recorder.SetSource(args[0]);
            recorder.Start();
            // Recording lasts for the given seconds, 5 by default, and Stop runs only after the
            // loop returns.
            RunFor(args.Length > 1 ? args[1] : null);
            recorder.Stop();
            Console.WriteLine(recorder.FileName);
            return 0;
        }

        private static int RecordVideo(string[] args)
        {
            var form = new Form { Text = args[0] };
            // The preview panel is set at construction, before SetSource and Start use the
            // recorder.
            var recorder = new VideoRecorder { PreviewPanel = new Panel { Dock = DockStyle.Fill, Parent = form } };
            recorder.SetSource(args[0]);
            // Start waits for Shown so the preview panel is visible. RunFor then closes the form
            // after the given seconds, and Stop follows.
            form.Shown += (s, e) => recorder.Start();
            RunFor(args.Length > 1 ? args[1] : null, form);
            recorder.Stop();
            Console.WriteLine(args[0]);
            return 0;
        }

        private static int WatchMicrophone(string[] args)
        {
            // A one-off static check, printed before the listener starts watching.
            Console.WriteLine("microphone present: {0}", AudioCaptureDeviceListener.ExistAudioCaptureDevice());
            var listener = new AudioCaptureDeviceListener();
            // Each notification prints all capture devices found and how many of them have a
            // driver.
            listener.DeviceListening += (s, e) => Console.WriteLine("capture devices: {0}, with a driver: {1}", e.Count, e.ValidCount);
            listener.Start();
            RunFor(args.Length > 0 ? args[0] : null);
            listener.Stop();
            return 0;
        }

        private static int SetVolume(string[] args)
        {
            using (var listener = new EventVolumeListener())
            {
                // The handler is attached before UpdateVolume so the change it causes is printed,
                // both as the percentage and as its standard value.
                listener.VolumeChanged += (s, e) => Console.WriteLine("volume {0}% = {1}", e.NewValue.Value, VolumeValue.PercentToStandard(e.NewValue));
                // args[0] is parsed as the new volume in percent.
                Volume.UpdateVolume(null, VolumeValue.Make(int.Parse(args[0])));
            }
            return 0;
        }
    }
}

/*
 * Exercises the device layer on a machine with no microphone or camera: volume mapping and its
 * listeners, capture outputs and level sampling, playback to the end, device listeners, recorders
 * and the settings form. Tests that rely on windows or WinForms timers pump the message loop
 * through PumpUntil. Playback inputs are WAV files written by the library's own file capture
 * output, so no fixture files are needed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using TelleRio.Support.Device.Exceptions;
using TelleRio.Support.Device.Models.Audio.Capture;
using TelleRio.Support.Device.Models.Audio.Play;
using TelleRio.Support.Device.Models.Media;
using TelleRio.Support.Device.Models.Video.Capture;
using TelleRio.Support.Device.Models.Video.Play;
using TelleRio.Support.Device.Models.Volume;
using TelleRio.Support.Device.Presentations.Setting;
using Xunit;

// The windows and WinForms timers below share one UI thread at a time (Xvfb, DISPLAY=:99).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeviceTests
{
    /// <summary>
    /// Keeps processing window messages so timer and form events can fire on this thread. It
    /// returns when done is true or the time runs out, and never fails by itself, leaving the check
    /// to the caller.
    /// </summary>
    private static void PumpUntil(Func<bool> done, int ms)
    {
        var watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < ms) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
    }

    /// <summary>
    /// Mono 16-bit at 16000 samples per second is 32000 bytes per second, so 0.5 s writes 16000
    /// zero bytes of silence. Init, output and final must be called in that order.
    /// </summary>
    private static string WriteWave(double seconds)
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
        var output = new FileCaptureDataOutput(path);
        output.InitCapture(new WaveFormat { Channels = 1, BitsPerSample = 16, SamplesPerSecond = 16000, AverageBytesPerSecond = 32000 });
        int bytes = (int)(32000 * seconds);
        output.OutputCapture(new byte[bytes]);
        output.FinalCapture(bytes);
        return path;
    }

    /// <summary>
    /// Percent maps linearly onto -5000..0, so 50 gives -2500. Values outside 0..100 clamp: -10
    /// gives -5000 and 150 gives 0.
    /// </summary>
    [Theory]
    [InlineData(50, -2500)]
    [InlineData(100, 0)]
    [InlineData(-10, -5000)]
    [InlineData(150, 0)]
    public void Volume_PercentMapsToStandardAndBack_AndListenersHearIt(int percent, int standard)
    {
        Assert.Equal(standard, VolumeValue.PercentToStandard(VolumeValue.Make(percent)));
        // Converting back yields the percent clamped to 0..100.
        Assert.Equal(Math.Max(0, Math.Min(100, percent)), VolumeValue.StandardToPercent(standard).Value);
        int heard = 0;
        using (var listener = new EventVolumeListener())
        {
            Volume.RegistListener(listener);
            // The factor of 1000 exposes extra notifications. One event for 50 leaves heard at 50,
            // while a second one would make it 50 + 1000 × 50.
            listener.VolumeChanged += (s, e) => heard = e.NewValue.Value + 1000 * heard;
            Volume.UpdateVolume(this, VolumeValue.Make(percent));
        }
        // The listener was disposed, so this update must not reach it. Otherwise heard would
        // become 1 + 1000 × percent.
        Volume.UpdateVolume(this, VolumeValue.Make(1));
        // The listener receives the percent as given, unclamped, for example -10 and 150.
        Assert.Equal(percent, heard);
        Assert.Equal(1, Volume.CurrentValue.Value);
    }

    [Fact]
    public void AudioRecorder_WithoutMicrophone_ReportsNoDevice()
    {
        var recorder = new AudioRecorder();
        recorder.SetSource(Path.Combine(Path.GetTempPath(), "rec.wav"));
        Assert.Throws<AudioCaptureDeviceNotFoundException>(() => recorder.Start());
        Assert.False(recorder.IsRecording());
        // Without a capture device the position is NaN rather than zero.
        Assert.True(double.IsNaN(recorder.GetPosition()));
        Assert.False(AudioCaptureDeviceListener.ExistAudioCaptureDevice());
    }

    [Fact]
    public void CaptureOutputs_WriteWaveFileAndRaiseLevel()
    {
        // The GUID subfolder doesn't exist yet, so the file output is expected to create it.
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "r.wav");
        var level = new SampleNotifyCaptureDataOutput();
        int heard = -1;
        level.AfterCaptureNotified += (s, e) => heard = e.VolumeSample;
        var observer = new CaptureDataOutputObserver();
        observer.RegistRange(new ICaptureDataOutput[] { new FileCaptureDataOutput(path), level });
        observer.InitCapture(new WaveFormat { Channels = 1, BitsPerSample = 16, SamplesPerSecond = 16000, AverageBytesPerSecond = 32000 });
        // A first sample of -16384 followed by 98 zero bytes makes 100 bytes of data.
        observer.OutputCapture(BitConverter.GetBytes((short)-16384).Concat(new byte[98]).ToArray());
        observer.FinalCapture(100);
        byte[] file = File.ReadAllBytes(path);
        // A 44-byte header plus 100 data bytes gives 144. The RIFF size at offset 4 is 144 - 8 =
        // 136, the data size at 40 is 100, and the block align at 32 is 2 for mono 16-bit.
        Assert.Equal(144, file.Length);
        Assert.Equal(136, BitConverter.ToInt32(file, 4));
        Assert.Equal(100, BitConverter.ToInt32(file, 40));
        Assert.Equal(2, BitConverter.ToInt16(file, 32));
        // Half of full scale on the first sample maps to 100 on the 0..200 level.
        Assert.Equal(100, heard);
    }

    /// <summary>
    /// For 16-bit data, 32767 gives 200 and 0 gives 0. 8-bit samples are unsigned around 128, so
    /// 128 gives 0, 0 gives the full 200, and 127 gives 1.
    /// </summary>
    [Theory]
    [InlineData(16, 1, new byte[] { 0xFF, 0x7F }, 200)]
    [InlineData(16, 1, new byte[] { 0, 0 }, 0)]
    [InlineData(8, 1, new byte[] { 128 }, 0)]
    [InlineData(8, 1, new byte[] { 0 }, 200)]
    [InlineData(8, 1, new byte[] { 127 }, 1)]
    [InlineData(16, 2, new byte[] { 0xFF, 0x7F, 0, 0 }, 0)]
    public void LevelSample_ScalesFirstSampleTo200(short bits, short channels, byte[] data, int expected)
    {
        var level = new SampleNotifyCaptureDataOutput();
        int heard = -1;
        level.AfterCaptureNotified += (s, e) => heard = e.VolumeSample;
        level.InitCapture(new WaveFormat { BitsPerSample = bits, Channels = channels });
        level.OutputCapture(data);
        Assert.Equal(expected, heard);
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void Players_PlayWaveToTheEnd_StoppingUnlessLooping(bool video, bool loop)
    {
        // A video player needs a panel to draw on, even for an audio-only WAV.
        MediaPlayer player = video ? (MediaPlayer)new VideoPlayer(new Panel()) : new AudioPlayer();
        player.IsLoop = loop;
        player.Volume = -100;
        player.FileName = WriteWave(0.5);
        int positions = 0, loaded = 0, finished = 0;
        player.PositionChanged += (s, e) => positions++;
        player.ResourceLoaded += (s, e) => loaded++;
        player.PlayFinished += (s, e) => finished++;
        player.Play();
        // Right after Play returns the player is playing, knows the 0.5 s duration, and has raised
        // one position change.
        Assert.True(player.IsPlaying());
        Assert.Equal(0.5, player.GetDuration(), 3);
        Assert.Equal(1, positions);
        PumpUntil(() => finished > 0, 5000);
        Assert.Equal(1, loaded);
        Assert.Equal(1, finished);
        // After the finish event a looping player is still playing and a non-looping one has
        // stopped.
        Assert.Equal(loop, player.IsPlaying());
        // Assigning a new file name stops playback and resets the duration to 0, even though the
        // file doesn't exist.
        player.FileName = "other.wav";
        Assert.False(player.IsPlaying());
        Assert.Equal(0, player.GetDuration());
    }

    [Fact]
    public void MicrophoneListener_ReportsDevicesEachSecond()
    {
        var listener = new AudioCaptureDeviceListener();
        TelleRio.Support.Device.Models.Device.DeviceListeningEventArgs seen = null;
        listener.DeviceListening += (s, e) => seen = e;
        listener.Start();
        // The device listener reports through a timer event, so the loop is pumped for up to 3 s
        // until the first report arrives.
        PumpUntil(() => seen != null, 3000);
        listener.Stop();
        Assert.Equal(0, seen.Count);
        Assert.Equal(0, seen.ValidCount);
    }

    [Fact]
    public void VideoRecorder_WithoutCamera_HasNoSource()
    {
        var recorder = new VideoRecorder();
        // Without a camera, setting a source throws and leaves none set. Start and Stop must then
        // run without throwing.
        Assert.Throws<ArgumentOutOfRangeException>(() => recorder.SetSource("v.avi"));
        Assert.False(recorder.HasSource());
        recorder.Start();
        recorder.Stop();
    }

    [Fact]
    public void DeviceSettingForm_ShowsSevenTabsWithSettingViewsDocked()
    {
        using (var form = new DeviceSettingForm())
        {
            // Showing the form and pumping messages creates its controls before they are
            // inspected.
            form.Show();
            Application.DoEvents();
            TabControl tabs = form.Controls.OfType<TabControl>().Single();
            Assert.Equal(7, tabs.TabPages.Count);
            // Each of the first three tabs holds exactly one fill-docked control, and these are
            // their types in order.
            Assert.Equal(new[] { "VoiceSettingView", "MouseSettingView", "KeyboardSettingView" },
                tabs.TabPages.Cast<TabPage>().Take(3).Select(p => p.Controls.Cast<Control>().Single(c => c.Dock == DockStyle.Fill).GetType().Name));
            Assert.True(form.TopMost);
            form.Close();
        }
    }
}

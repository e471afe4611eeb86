/*
 * Records microphone audio to a WAV file and raises level and elapsed-time events while it does.
 * SetSource stores the target path. Start builds a SoundRecord whose output observer feeds a file
 * writer first and then a level notifier, and this class re-raises that notifier's
 * AfterCaptureNotified. A nested listener stamps the start time and ticks a Windows Forms timer
 * once a second to raise PositionChanged. Stop or ClearSource stops the listener, stops the
 * recording so the WAV header is finalised, and drops both objects, so the recorder can start
 * again with the same path or a new one.
 */
using System;
using System.Windows.Forms;

namespace TelleRio.Support.Device.Models.Audio.Capture
{
    /// <summary>
    /// オーディオレコーダー
    /// </summary>
    /// <remarks>カスタムしやすいように分割したコードがあるが、Over kill気味か・・</remarks>
    public class AudioRecorder
    {
        /// <summary>
        /// 録音位置が変更されたときに発生するイベント
        /// </summary>
        public event EventHandler PositionChanged;

        /// <summary>
        /// Called from the nested listener's Windows Forms timer tick, so it runs on the
        /// message-loop thread that Start was called on.
        /// </summary>
        protected void OnPositionChanged()
        {
            if (PositionChanged != null)
            {
                PositionChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// キャプチャーデバイスの通知が発生した時に実行されるイベント
        /// </summary>
        public event CaptureNotifyEventHandler AfterCaptureNotified;

        /// <summary>
        /// Relays level readings from SampleNotifyCaptureDataOutput and keeps the original sender.
        /// These arrive on SoundRecord's capture thread, and the last chunk arrives on the thread
        /// that calls Stop. Handlers that touch controls must therefore marshal to the UI thread.
        /// </summary>
        protected void OnAfterCaptureNotified(object sender, CaptureNotifyEventArgs e)
        {
            if (AfterCaptureNotified != null)
            {
                AfterCaptureNotified(sender, e);
            }
        }

        /// <summary>
        /// 音源
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// True only between a Start that succeeded and the next Stop or ClearSource. It is what
        /// makes a second Start call do nothing.
        /// </summary>
        private bool isRecording;

        /// <summary>
        /// Stop sets this back to null, so it is non-null only while recording and HasSource
        /// follows isRecording.
        /// </summary>
        private SoundRecord soundRecord = null;

        private AudioRecordPositionListener audioRecordPositionListener = null;

        public AudioRecorder()
        {
        }

        /// <summary>
        /// キャプチャーデータの出力先のオブザーバを作る
        /// </summary>
        /// <returns>The observer which have oredered output objects.</returns>
        protected CaptureDataOutputObserver MakeCaptureDataOutputObserver()
        {
            // ファイル出力
            FileCaptureDataOutput dataOutputFile = new FileCaptureDataOutput(this.FileName);
            // 録音データからイベント発火して波形を描く
            SampleNotifyCaptureDataOutput dataOutputDraw = new SampleNotifyCaptureDataOutput();
            // Every level reading goes through this recorder's own event, so callers subscribe
            // once here rather than to each new notifier that Start creates.
            dataOutputDraw.AfterCaptureNotified += new CaptureNotifyEventHandler(OnAfterCaptureNotified);

            // ヒモ付けオブジェクトに順に入力を流す
            CaptureDataOutputObserver observer = new CaptureDataOutputObserver();
            // The file output is registered first, so each chunk is written to disk before the
            // level event for that chunk is raised.
            observer.Regist(dataOutputFile);
            observer.Regist(dataOutputDraw);

            return observer;
        }

        /// <summary>
        /// 再生ソースをクリアする
        /// </summary>
        /// <remarks>録音中だったら終了する</remarks>
        public void Clear()
        {
            ClearSource();
        }

        /// <summary>
        /// 読み込まれた音源を持っているか
        /// </summary>
        /// <returns>再生の仕方を持っているかどうか: true/false</returns>
        public bool HasSource()
        {
            return soundRecord != null;
        }
        
        /// <summary>
        /// ソース情報を消去する
        /// </summary>
        public void ClearSource()
        {
            // Does nothing when no recording is running. FileName is kept in both cases.
            if (!HasSource()) { return; }

            if (isRecording)
            {
                audioRecordPositionListener.StopListen();
                audioRecordPositionListener = null;
                soundRecord.RecStop();
                soundRecord = null;
                isRecording = false;
            }
        }

        /// <summary>
        /// ソースを設置する
        /// </summary>
        /// <param name="fileName">ソースのパス</param>
        public void SetSource(string fileName)
        {
            // Any recording in progress is stopped first, so its file is finalised before the path
            // changes. The new file is not created here; it is created at the next Start.
            ClearSource();
            this.FileName = fileName;
        }

        /// <summary>
        /// 音源を開始する
        /// </summary>
        public void Start()
        {
            // A Start call during recording is ignored. RecStart calls InitCapture, which creates
            // the WAV file at FileName or overwrites it. SoundRecord's constructor throws when no
            // capture device exists.
            if (!isRecording)
            {
                // 録音部品を作る
                SoundRecord record = new SoundRecord(MakeCaptureDataOutputObserver());
                // 録音開始
                record.RecStart();
                soundRecord = record;

                // 位置納得を配布する監視オブジェクトをつくる
                audioRecordPositionListener = new AudioRecordPositionListener(this);
                // 位置監視開始
                audioRecordPositionListener.StartListen();
                
                // Set only after both steps above succeed, so an exception from either one leaves
                // isRecording false.
                isRecording = true;
            }
        }

        /// <summary>
        /// 音源を停止する
        /// </summary>
        public void Stop()
        {
            if (isRecording)
            {
                // RecStop reads the last whole segments, patches the WAV header sizes and closes
                // the file. Only after that is the SoundRecord dropped.
                audioRecordPositionListener.StopListen();
                audioRecordPositionListener = null;
                soundRecord.RecStop();
                soundRecord = null;
                isRecording = false;
            }
        }

        /// <summary>
        /// 位置を返す
        /// </summary>
        /// <returns>位置（Tick単位）</returns>
        public double GetPosition()
        {
            // Returns the time elapsed since Start in 100-ns ticks; for example, 2.5 seconds gives
            // 25,000,000. Returns NaN when not recording.
            return HasSource() ? audioRecordPositionListener.GetCurrentPosition() : double.NaN;
        }

        /// <summary>
        /// 録音中かどうかを答える。
        /// </summary>
        /// <returns>録音中の場合はtrue、録音中でない場合はfalse</returns>
        public bool IsRecording()
        {
            return isRecording;
        }

        /// <summary>
        /// 録音状態を監視するためのオブジェクト
        /// </summary>
        private class AudioRecordPositionListener
        {
            /// <summary>
            /// This is a Windows Forms timer, so its ticks need a running message loop and run on
            /// that loop's thread.
            /// </summary>
            private Timer timer;

            /// <summary>
            /// The start time as DateTime ticks held in a double. It is NaN while not listening.
            /// </summary>
            private double startPosition;

            private AudioRecorder audioRecorder;

            protected AudioRecordPositionListener()
            {
                startPosition = double.NaN;
                // cutcutオカルト値
                this.timer = new Timer();
                // One tick per second, so PositionChanged fires about once a second while
                // recording.
                this.timer.Interval = 1000;
                this.timer.Tick += new EventHandler(this.OnTimerTick);
            }

            /// <summary>
            /// AudioRecorderからインスタンスを作る
            /// </summary>
            /// <param name="audioRecorder">The AudioRecorder</param>
            public AudioRecordPositionListener(AudioRecorder audioRecorder) :this()
            {
                this.audioRecorder = audioRecorder;
            }

            private void OnTimerTick(object sender, EventArgs e)
            {
                this.CheckPosition();
            }

            /// <summary>
            /// 位置情報の変更を監視し、変更があった場合に通知する
            /// </summary>
            protected void CheckPosition()
            {
                if (startPosition != double.NaN)
                {
                    // 位置情報の変更を通知する
                    audioRecorder.OnPositionChanged();
                }
            }

            /// <summary>
            /// 最終位置を返す
            /// </summary>
            /// <returns></returns>
            public double GetCurrentPosition()
            {
                return startPosition == double.NaN ? double.NaN : (DateTime.Now - new DateTime(Convert.ToInt64(startPosition))).Ticks;
            }

            /// <summary>
            /// 監視を開始する
            /// </summary>
            public void StartListen()
            {
                // The start stamp is taken just before the timer starts, so the first tick comes
                // about 10,000,000 ticks later.
                startPosition = DateTime.Now.Ticks;
                timer.Start();
            }

            /// <summary>
            /// 監視を終了する
            /// </summary>
            public void StopListen()
            {
                timer.Stop();
                startPosition = double.NaN;
            }
        }
    }
}

/*
 * Wraps a DirectX.Capture session that records the first video input and the first audio input
 * into a file while showing a preview in a control. SetSource replaces any existing session with a
 * new one set to 640x480 video and 44.1 kHz 16-bit audio. Start reads PreviewPanel, attaches it
 * and begins capturing; Stop ends capturing and detaches the preview. Each call does nothing when
 * there is no session or when it is already in the requested state.
 */
using System.Windows.Forms;
using System.Drawing;
using DirectX.Capture;

namespace TelleRio.Support.Device.Models.Video.Capture
{
    /// <summary>
    /// 動画レコーダー
    /// </summary>
    public class VideoRecorder
    {
        /// <summary>
        /// ビデオのキャプチャセッション
        /// </summary>
        private DirectX.Capture.Capture videoCapture;

        /// <summary>
        /// 動画のファイル名
        /// </summary>
        public string FileName
        {
            get;
            set;
        }

        /// <summary>
        /// キャプチャ先のプレビュー枠
        /// </summary>
        public Control PreviewPanel
        {
            get;
            set;
        }

        public VideoRecorder()
        {
            this.videoCapture = null;
        }

        /// <summary>
        /// 読み込まれた音源を持っているか
        /// </summary>
        /// <returns>再生の仕方を持っているかどうか: true/false</returns>
        public bool HasSource()
        {
            return this.videoCapture != null;
        }

        /// <summary>
        /// ソースを消去する
        /// </summary>
        public void ClearSource()
        {
            // Any capture in progress is stopped before the session reference is dropped.
            if( HasSource() )
            {
                // 再生中だとリリースすると不都合なことがある
                Stop();
                this.videoCapture.Dispose();
                this.videoCapture = null;
            }
        }

        /// <summary>
        /// ソース情報を読み込む
        /// </summary>
        /// <param name="fileName">ビデオの出力ファイル名</param>
        public void SetSource(string fileName)
        {
            ClearSource();
            Filters filters = new Filters();
            // Index 0 picks the first device of each kind, so SetSource fails when there is no
            // camera or no microphone.
            DirectX.Capture.Capture captureSource = new DirectX.Capture.Capture(filters.VideoInputDevices[0], filters.AudioInputDevices[0]);
            captureSource.FrameRate = 29.997;
            captureSource.FrameSize = new System.Drawing.Size(640, 480);    // アスペクト比が違う場合
            captureSource.AudioSamplingRate = 44100;
            captureSource.AudioSampleSize = 16;

            // 出力先ファイル
            captureSource.Filename = fileName;

            // Assigned only after configuration succeeds. ClearSource has already run, so a
            // failure above leaves the recorder with no session.
            this.videoCapture = captureSource;
        }

        /// <summary>
        /// ダイレクトシンクに指定される描画オブジェクトを作りなおして録画開始
        /// </summary>
        public void Start()
        {
            // 録音先の設定がされてないか、既に録画しているなら何もしない
            if (!HasSource() || videoCapture.Capturing)
            {
                return;
            }

            // 描画オブジェクト指定
            videoCapture.PreviewWindow = PreviewPanel;
            
            // 録画開始
            this.videoCapture.Start();
        }

        /// <summary>
        /// 録画終了
        /// </summary>
        public void Stop()
        {
            // 録音先の設定がされてないか、録画していない場合何もしない
            if (!HasSource() || !videoCapture.Capturing)
            {
                return;
            }

            // 録画終了
            this.videoCapture.Stop();

            // 描画オブジェクトを切っておかないと内部でアクセス例外になる
            videoCapture.PreviewWindow = null;

        }
    }
}

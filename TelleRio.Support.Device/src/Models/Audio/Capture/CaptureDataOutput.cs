/*
 * Defines the three-step sink contract that SoundRecord drives: InitCapture once with the wave
 * format, OutputCapture for each chunk of raw PCM bytes, then FinalCapture once with the total
 * byte count. The base class stores the format and derives the bytes per sample frame from it. The
 * file sink writes a 44-byte WAV header with placeholder sizes at InitCapture, appends each chunk,
 * and patches both sizes at FinalCapture before closing the file. The level sink turns the first
 * sample of each chunk into a reading from 0 to 200 and raises an event with it.
 */
using System;
using System.IO;
using Microsoft.DirectX.DirectSound;

namespace TelleRio.Support.Device.Models.Audio.Capture
{
    /// <summary>
    /// キャプチャーの出力結果を受け取るインターフェイス
    /// </summary>
    public interface ICaptureDataOutput
    {
        /// <summary>
        /// キャプチャー開始
        /// </summary>
        /// <param name="waveformat">WAVフォーマット</param>
        void InitCapture(Microsoft.DirectX.DirectSound.WaveFormat waveformat);

        /// <summary>
        /// キャプチャーデータを入れる
        /// </summary>
        /// <param name="buf">キャプチャーデータ</param>
        void OutputCapture(byte[] buf);

        /// <summary>
        /// キャプチャー終了
        /// </summary>
        /// <param name="sampleCount">音源のサンプル数</param>
        void FinalCapture(int sampleCount);
    }

    /// <summary>
    /// キャプチャーの出力結果を受け取る抽象クラス
    /// </summary>
    public abstract class BaseCaptureDataOutput : ICaptureDataOutput
    {
        /// <summary>
        /// InitCapture sets this. It must be set before GetBytesPerSample or CreateWaveFile runs,
        /// because both read it.
        /// </summary>
        public Microsoft.DirectX.DirectSound.WaveFormat WaveFormat { get; set; }

        public abstract void OutputCapture(byte[] buf);

        public abstract void FinalCapture(int sampleCount);

        public BaseCaptureDataOutput()
        {
        }

        /// <summary>
        /// 1標本あたりのバイト数を返す
        /// </summary>
        /// <returns>1標本あたりのバイト数</returns>
        protected short GetBytesPerSample()
        {
            // Returns channels times bytes per channel for 8-bit or 16-bit, mono or stereo. For
            // example, 16-bit mono gives 2 and 16-bit stereo gives 4. Any other combination gives
            // 0.
            short bytePerSample = 0;
            if (WaveFormat.BitsPerSample == 8 && WaveFormat.Channels == 1)
                bytePerSample = 1;
            else if (WaveFormat.BitsPerSample == 8 && WaveFormat.Channels == 2
                        || WaveFormat.BitsPerSample == 16 && WaveFormat.Channels == 1)
                bytePerSample = 2;
            else if (WaveFormat.BitsPerSample == 16 && WaveFormat.Channels == 2)
                bytePerSample = 4;
            return bytePerSample;
        }

        public virtual void InitCapture(Microsoft.DirectX.DirectSound.WaveFormat waveFormat)
        {
            this.WaveFormat = waveFormat;
        }
    }

    /// <summary>
    /// File出力
    /// </summary>
    public class FileCaptureDataOutput : BaseCaptureDataOutput
    {
        /// <summary>
        /// 出力ファイル
        /// </summary>
        public string FilaName { get; protected set; }

        /// <summary>
        /// Both are null until InitCapture and null again after FinalCapture, so OutputCapture
        /// works only between those two calls.
        /// </summary>
        private FileStream waveFile = null;
        private BinaryWriter waveWriter = null;

        public FileCaptureDataOutput(string fileName) : base ()
        {
            this.FilaName = fileName;
        }

        /// <summary>
        /// 録音可能なWAVファイルを生成
        /// </summary>
        protected void CreateWaveFile()
        {
            // ディレクトリの存在確認
            FileInfo fi = new FileInfo(FilaName);
            // Creates any missing parent folders so that opening the file on a new path does not
            // fail.
            if (!Directory.Exists(fi.Directory.FullName))
            {
                Directory.CreateDirectory(fi.Directory.FullName);
            } 

            // ファイル作成
            waveFile = new FileStream(FilaName, FileMode.Create);
            // FileMode.Create above overwrites any existing file at the same path.
            waveWriter = new BinaryWriter(waveFile);

            // Writer初期化
            char[] m_szRiffID = new char[] { 'R', 'I', 'F', 'F' };
            char[] m_szFormatID = new char[] { 'W', 'A', 'V', 'E' };
            char[] m_szFmtID = new char[] { 'f', 'm', 't', ' ' };
            char[] m_szDataID = new char[] { 'd', 'a', 't', 'a' };

            // 引数から特定の情報を作る変数
            short formatTag = 1;	// PCM = 1
            int fmtChunkSize = 16;	// fmt chunkのサイズ
            // Written as 0 here; FinalCapture patches it at byte offset 4 once the data length is
            // known.
            int fileSize = 0;	// ファイルサイズ - 8byte。あとで値を代入する
            // Written as the block-align field. For SoundRecord's 16-bit mono format it is 2.
            short bytesPerSample = GetBytesPerSample();

            // ファイル先頭に、読み込み時に必要なwav情報を載せる
            waveWriter.Write(m_szRiffID); // "RIFF"という文字列
            waveWriter.Write(fileSize);  // ファイルサイズ-8byte
            waveWriter.Write(m_szFormatID); // "WAVE"という文字列
            waveWriter.Write(m_szFmtID); // "fmt "という文字列
            waveWriter.Write(fmtChunkSize);
            waveWriter.Write(formatTag);
            waveWriter.Write(WaveFormat.Channels);
            waveWriter.Write(WaveFormat.SamplesPerSecond);
            waveWriter.Write(WaveFormat.AverageBytesPerSecond);
            waveWriter.Write(bytesPerSample); // 16bit(2バイト)でステレオの場合、2*2=4byte
            waveWriter.Write(WaveFormat.BitsPerSample); // 16bit
            waveWriter.Write(m_szDataID); // "data"という文字列
            // The data-size placeholder at byte offset 40, which ends the 44-byte header. Each
            // char array above takes one byte per char under the writer's default UTF-8 encoding,
            // and that is what fixes these offsets.
            waveWriter.Write(0);
        }

        /// <summary>
        /// キャプチャー開始
        /// </summary>
        /// <param name="waveFormat">WAVフォーマット</param>
        public override void InitCapture(WaveFormat waveFormat)
        {
            base.InitCapture(waveFormat);
            // The format is stored before the header is written, because CreateWaveFile reads it.
            CreateWaveFile();
        }

        /// <summary>
        /// キャプチャーデータを入れる
        /// </summary>
        /// <param name="buf">キャプチャーデータ</param>
        public override void OutputCapture(byte[] buf)
        {
            // Appends the raw bytes after the header without any conversion, so each chunk must
            // already match WaveFormat.
            waveWriter.Write(buf, 0, buf.Length);
        }

        /// <summary>
        /// キャプチャー終了
        /// </summary>
        /// <param name="sampleCount">音源のサンプル数</param>
        public override void FinalCapture(int sampleCount)
        {
            // 録音したファイルサイズをwavファイル先頭に書き込む
            waveWriter.Seek(4, System.IO.SeekOrigin.Begin);
            // The RIFF size counts everything after its own 8 bytes: 36 header bytes plus the
            // data. SoundRecord passes a byte total. For example, 64000 data bytes put 64036 here
            // and 64000 at offset 40, giving a 64044-byte file.
            waveWriter.Write(sampleCount + 36); // ファイルサイズ-8byte
            waveWriter.Seek(40, System.IO.SeekOrigin.Begin);
            waveWriter.Write(sampleCount); // サンプル数*バイトレート（チャンネル数*16bit）：1024*4こちらが本当のdataサイズ

            // Writer解放
            waveWriter.Close();
            // Closing the writer also closes the stream it wraps.
            waveFile.Close();

            waveWriter = null;
            waveFile = null;
        }
    }

    /// <summary>
    /// 音量の大きさを通知する
    /// </summary>
    public class SampleNotifyCaptureDataOutput : BaseCaptureDataOutput
    {
        /// <summary>
        /// キャプチャーデバイスの通知が発生した時に実行されるイベント
        /// </summary>
        public event CaptureNotifyEventHandler AfterCaptureNotified;

        /// <summary>
        /// Raised synchronously from OutputCapture, on whichever thread SoundRecord used to read
        /// the chunk.
        /// </summary>
        protected void OnAfterCaptureNotified(object sender, CaptureNotifyEventArgs e)
        {
            if (AfterCaptureNotified != null)
            {
                AfterCaptureNotified(sender, e);
            }
        }

        public SampleNotifyCaptureDataOutput()
            : base()
        {
        }

        /// <summary>
        /// バッファから音量を取り出す
        /// </summary>
        /// <param name="buf">音量収得元のバイト配列</param>
        /// <remarks>
        /// ボリュームは0～200の値をとる
        /// </remarks>
        protected int GetVolumeSample(byte[] buf)
        {
            // Reads only the first sample of the chunk, so the reading reflects one instant, not
            // the whole chunk. SoundRecord never passes an empty chunk, because zero-length reads
            // return early. For 16-bit data, a first sample of -16384 gives 16384*200/32767 = 100,
            // and full scale gives 200.
            MemoryStream memoryStream = new MemoryStream(buf);

            // サンプリングレート分読み出し
            using (BinaryReader binaryReader = new BinaryReader(memoryStream))
            {
                // ビット数と音源によってとる手段を変える
                short bytesPerSample = GetBytesPerSample();
                // 8-bit PCM is centred on 128, hence the subtraction below; its amplitude reaches
                // 128, so full scale gives 200 here too. Frames of any size other than 1 or 2 bytes
                // return 0.
                if (bytesPerSample == 1)
                {
                    // 1バイト読み出し
                    byte buffer = binaryReader.ReadByte();

                    // [0]と[1]の差＝振幅
                    int amplitude = buffer - 128;
                    // 絶対値
                    amplitude = Math.Abs(amplitude);

                    // 定格化して値返り
                    return amplitude * 200 / 128;
                }
                else if (bytesPerSample == 2)
                {
                    // 2バイト読み出し
                    short buffer = binaryReader.ReadInt16();

                    // 絶対値
                    int amplitude = Math.Abs((int)buffer);

                    // 定格化して値返り
                    return amplitude * 200 / 32767;
                }
                else
                {
                    // 読み出せないまま終了
                    return 0;
                }
            }
        }

        /// <summary>
        /// キャプチャーデータを入れる
        /// </summary>
        /// <param name="buf">キャプチャーデータ</param>
        public override void OutputCapture(byte[] buf)
        {
            // イベントをたてる
            OnAfterCaptureNotified(this, new CaptureNotifyEventArgs(GetVolumeSample(buf)));
        }

        /// <summary>
        /// キャプチャー終了
        /// </summary>
        /// <param name="sampleCount">音源のサンプル数</param>
        public override void FinalCapture(int sampleCount)
        {
            // pass
        }
    }
}

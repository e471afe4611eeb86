/*
 * Captures 16 kHz, 16-bit mono PCM from the first DirectSound capture device into a circular
 * buffer split into 16 equal notify segments. The constructor opens the device and builds the
 * format. RecStart initialises the output, creates the buffer, sets a notification at the end of
 * each segment and starts looping capture. A background thread wakes on each notification and
 * passes every completed segment since the last read to the output. RecStop signals once more,
 * stops the buffer, drains the remaining whole segments, finalises the output with the byte total
 * and aborts the thread.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.DirectX.DirectSound;
using System.Threading;
using Microsoft.DirectX;
using TelleRio.Support.Device.Exceptions;

namespace TelleRio.Support.Device.Models.Audio.Capture
{
    public class SoundRecord
    {
        /// <summary>
        /// 通知は全部で16回。
        /// </summary>
        public const int cNotifyNum = 16;

        /// <summary>
        /// WAVフォーマット
        /// </summary>
        private WaveFormat mWavFormat;

        /// <summary>
        /// キャプチャー出力
        /// </summary>
        private ICaptureDataOutput captureDataOutput;

        /// <summary>
        /// 次回キャプチャー開始位置
        /// </summary>
        private int mNextCaptureOffset = 0;

        /// <summary>
        /// 音源のサンプル数
        /// </summary>
        private int mSampleCount = 0;

        /// <summary>
        /// 通知ごとの音源サイズ
        /// </summary>
        private int mNotifySize = 0;

        /// <summary>
        /// 音源バッファサイズ
        /// </summary>
        private int mBufferSize = 0;

        /// <summary>
        /// キャプチャデバイス
        /// </summary>
        private Microsoft.DirectX.DirectSound.Capture mCapDev = null;
        /// <summary>
        /// 音源キャプチャファイル
        /// </summary>
        private CaptureBuffer mRecBuffer = null;
        /// <summary>
        /// 通知するタイミングを知らせるもの
        /// </summary>
        private Notify mNotify = null;
        /// <summary>
        /// 録音スレッド
        /// </summary>
        private Thread mNotifyThread = null;
        /// <summary>
        /// 録音停止シグナル
        /// </summary>
        private AutoResetEvent mNotificationEvent = null;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="captureDataOutput">キャプチャー出力</param>
        public SoundRecord(ICaptureDataOutput captureDataOutput)
        {
            // 出力部品を受領する
            this.captureDataOutput = captureDataOutput;

            // キャプチャデバイス初期化
            this.InitCaptureDevice();
            // フォーマットの作成WAVマット作成
            this.mWavFormat = this.CreateWaveFormat();
        }

        /// <summary>
        /// 録音を開始する
        /// </summary>
        public void RecStart()
        {
            // キャプチャー開始
            if (captureDataOutput != null)
            {
                // The output receives the format before any data arrives, which the file sink
                // needs in order to write its header.
                captureDataOutput.InitCapture(mWavFormat);
            }

            //キャプチャバッファ初期化
            this.CreateCaptureBuffer();
            // Notifications must be set before the buffer starts. The buffer starts in looping
            // mode, so it wraps at its end instead of stopping.
            this.InitNotifications();
            // 録音開始した
            this.mRecBuffer.Start(true);
        }

        /// <summary>
        /// 録音を停止する
        /// </summary>
        public void RecStop()
        {
            // 通知やめる
            if (this.mNotificationEvent != null) this.mNotificationEvent.Set();

            // 録音止めた
            this.mRecBuffer.Stop();

            // 録音したものを出力
            this.RecordCapturedData();

            // キャプチャー終了
            if (captureDataOutput != null)
            {
                // mSampleCount holds the total number of bytes passed to the output, and the file
                // sink writes that total as the data chunk size.
                captureDataOutput.FinalCapture(mSampleCount); // サンプル数を入れること
            }

            // スレッド停止
            if (mNotifyThread != null)
            {
                try
                {
                    // Aborting the thread is the only way WaitThread's endless loop ends.
                    mNotifyThread.Abort();
                }
                catch (ThreadAbortException)
                {
                }
                finally
                {
                    // 後処理
                    mNotifyThread = null;
                }
            }
        }

        /// <summary>
        /// デバイス存在確認
        /// </summary>
        /// <returns></returns>
        private bool InitCaptureDevice()
        {
            // ハードウェアのデバイス検索
            CaptureDevicesCollection capDevCol = new CaptureDevicesCollection();

            // インスタンス作る前に初期化しておく
            Guid deviceGuid = Guid.Empty;

            // 候補が見つからないと失敗
            if (capDevCol.Count > 0)
                deviceGuid = capDevCol[0].DriverGuid;
            else
            {
                // With no capture device the constructor throws, so no instance exists without a
                // device. When devices exist, the first one is always used.
                throw new AudioCaptureDeviceNotFoundException();
            }

            try
            {
                // デバイス定義
                mCapDev = new Microsoft.DirectX.DirectSound.Capture(deviceGuid);
                return true;
            }
            catch (DirectXException e)
            {
                // A DirectX failure while opening the device surfaces as a DeviceException that
                // carries the original exception text.
                throw new DeviceException(e.ToString());
            }
        }

        /// <summary>
        /// WAVフォーマットを作成
        /// </summary>
        /// <returns></returns>
        private WaveFormat CreateWaveFormat()
        {
            WaveFormat wavFormat = new WaveFormat();

            // 各パラメタをセット
            wavFormat.FormatTag = WaveFormatTag.Pcm;
            // 16000 Hz, 16-bit and mono give a BlockAlign of 2 and 32000 bytes per second below.
            wavFormat.SamplesPerSecond = 16000;
            wavFormat.BitsPerSample = 16;    //16bit
            wavFormat.Channels = 1;

            // 以下はその値から計算
            wavFormat.BlockAlign = (short)(wavFormat.Channels * (wavFormat.BitsPerSample / 8));
            wavFormat.AverageBytesPerSecond = wavFormat.BlockAlign * wavFormat.SamplesPerSecond;

            return wavFormat;
        }

        /// <summary>
        /// キャプチャーバッファを作る
        /// </summary>
        private void CreateCaptureBuffer()
        {
            // バッファーの説明を準備する
            CaptureBufferDescription captureBufferDescriptor = new CaptureBufferDescription();
            // 通知設定をクリアする
            if (null != mNotify)
            {
                // The notify object is disposed before the buffer it was made for, so a later
                // RecStart on this instance builds both again from scratch.
                mNotify.Dispose();
                mNotify = null;
            }
            // 残ったバッファがあったらクリアする
            if (null != this.mRecBuffer)
            {
                this.mRecBuffer.Dispose();
                this.mRecBuffer = null;
            }

            // データを通知する間隔を決める
            this.mNotifySize = (1024 > mWavFormat.AverageBytesPerSecond / 8) ? 1024 : mWavFormat.AverageBytesPerSecond / 8;
            // 通知サイズは標本サイズの整数倍にしておく
            //   端数が出ないようにするため
            this.mNotifySize -= this.mNotifySize % this.mWavFormat.BlockAlign;
            // The segment size is an eighth of a second of sound but at least 1024 bytes, trimmed
            // to whole frames. Here 32000/8 = 4000, already a multiple of 2, so the buffer is
            // 16*4000 = 64000 bytes, which is two seconds of sound.
            this.mBufferSize = this.mNotifySize * SoundRecord.cNotifyNum;
            // バッファーサイズをここでセットする
            captureBufferDescriptor.BufferBytes = this.mBufferSize;
            // wavフォーマットへのリンク
            captureBufferDescriptor.Format = this.mWavFormat;
            // 録音用バッファーを作成
            this.mRecBuffer = new CaptureBuffer(captureBufferDescriptor, this.mCapDev);
            // Reading starts again at the front of the buffer, matching a freshly created capture
            // buffer.
            this.mNextCaptureOffset = 0;
            this.mSampleCount = 0;
        }

        /// <summary>
        /// 通知タイミングを設定
        /// </summary>
        /// <returns>正常に設定できたか？</returns>
        private bool InitNotifications()
        {
            if (mRecBuffer == null)
            {
                // CreateCaptureBuffer must run before this.
                throw new BufferNotCreatedException();
            }

            // 録音を止めるためのシグナルを作っておく
            mNotificationEvent = new AutoResetEvent(false);

            // 通知受信スレッドを立てる
            if (mNotifyThread == null)
            {
                // A thread is started only when none exists. RecStop sets the field back to null,
                // so the next RecStart starts a new one.
                mNotifyThread = new Thread(new ThreadStart(WaitThread));
                mNotifyThread.Start();
            }

            //キャプチャーの通知タイミング
            BufferPositionNotify[] positionNotify = new BufferPositionNotify[SoundRecord.cNotifyNum + 1];

            //バッファの1/notifyNumごとの位置に通知タイミングを作る
            for (int i = 0; i < cNotifyNum; i++)
            {
                // Each notification fires at the last byte of a segment: 3999, 7999 and so on up
                // to 63999 for 4000-byte segments. All of them share one auto-reset event, so
                // several notifications that arrive while the thread is reading wake it only once.
                // That single read then takes every whole segment available.
                positionNotify[i].Offset = mNotifySize * i + mNotifySize - 1;
                positionNotify[i].EventNotifyHandle = mNotificationEvent.Handle;
            }
            // キャプチャーを通知する部品を準備する
            mNotify = new Notify(mRecBuffer);
            // 通知タイミングを設定する
            mNotify.SetNotificationPositions(positionNotify, cNotifyNum);

            return true;
        }

        /// <summary>
        /// バッファのキャプチャーデータをファイルに記録する
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void RecordCapturedData()
        {
            // 変数一時置き場
            byte[] data = null;
            // posW receives the capture position and posR the read position. Only the read
            // position is used, because data up to it is fully captured.
            int posR;
            int posW;

            //録音データ位置情報の取得
            mRecBuffer.GetCurrentPosition(out posW, out posR);

            // キャプチャパケットの長さを取得
            int capturePosition = posR - this.mNextCaptureOffset;
            // Wrap around if we reached the end of the buffer
            if (capturePosition < 0)
                capturePosition += this.mBufferSize;

            //キャプチャバッファサイズに調整
            capturePosition -= capturePosition % this.mNotifySize;
            //ゼロの時は古いキャプチャはすでに取り込んでいるので何もしない
            if (0 == capturePosition)
                return;

            // Example: with mNextCaptureOffset at 60000 and the read position at 8500, 8500-60000
            // wraps to 12500, which is trimmed to 12000. So 12000 bytes are read from 60000, and
            // the offset becomes 72000 mod 64000 = 8000. A partial segment stays in the buffer
            // until the next read.
            data = (byte[])this.mRecBuffer.Read(this.mNextCaptureOffset, typeof(byte), LockFlag.None, capturePosition);
            // 出力部品に渡す
            if (captureDataOutput != null)
            {
                captureDataOutput.OutputCapture(data);
            }

            // サンプル数を加算
            this.mSampleCount += data.Length;

            // キャプチャー開始位置を増やしていく
            this.mNextCaptureOffset += data.Length;
            // バッファの曲終点に達したら先頭に戻る
            this.mNextCaptureOffset %= this.mBufferSize;

        }

        /// <summary>
        /// Loops until RecStop aborts it. Each signal, whether from a notification or from RecStop,
        /// triggers one RecordCapturedData call.
        /// </summary>
        private void WaitThread()
        {
            // 録音を止めるために抜けないループ
            while (true)
            {
                // まだ通知を受け取っていない場合はここで待機
                mNotificationEvent.WaitOne(-1, true);
                // キャプチャデータを記録する
                RecordCapturedData();
            }
        }
    }
}

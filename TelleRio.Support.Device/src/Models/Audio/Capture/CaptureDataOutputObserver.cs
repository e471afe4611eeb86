/*
 * Passes each capture call on to every registered output, so SoundRecord can drive several outputs
 * through a single ICaptureDataOutput. InitCapture, OutputCapture and FinalCapture go to the
 * outputs in the order they were registered. When no output is registered, each call does nothing.
 */
using System.Collections.Generic;
using Microsoft.DirectX.DirectSound;

namespace TelleRio.Support.Device.Models.Audio.Capture
{
    /// <summary>
    /// オブジェクトヒモ付け
    /// </summary>
    public class CaptureDataOutputObserver : ICaptureDataOutput
    {
        /// <summary>
        /// ヒモ付けしたリスナー
        /// </summary>
        private List<ICaptureDataOutput> dataOutputs;

        /// <summary>
        /// constructor
        /// </summary>
        public CaptureDataOutputObserver()
        {
            this.dataOutputs = new List<ICaptureDataOutput>();
        }

        /// <summary>
        /// 入力を登録
        /// </summary>
        /// <param name="dataOutput">入力リスナー</param>
        public void Regist(ICaptureDataOutput dataOutput)
        {
            // Duplicates are not filtered, so an output registered twice receives every call
            // twice.
            this.dataOutputs.Add(dataOutput);
        }

        /// <summary>
        /// 配列で入力を登録
        /// </summary>
        /// <param name="dataOutputs">入力リスナーの配列</param>
        public void RegistRange(IEnumerable<ICaptureDataOutput> dataOutputs)
        {
            this.dataOutputs.AddRange(dataOutputs);
        }

        /// <summary>
        /// キャプチャー開始
        /// </summary>
        /// <param name="waveformat">WAVフォーマット</param>
        public void InitCapture(WaveFormat waveformat)
        {
            // An exception from one output ends the loop, so outputs registered after it miss that
            // call.
            foreach (ICaptureDataOutput dataOutput in this.dataOutputs)
            {
                dataOutput.InitCapture(waveformat);
            }
        }

        /// <summary>
        /// キャプチャーデータを入れる
        /// </summary>
        /// <param name="buf">キャプチャーデータ</param>
        public void OutputCapture(byte[] buf)
        {
            // Every output receives the same array instance, so an output that changed its
            // contents would change what the outputs after it see.
            foreach (ICaptureDataOutput dataOutput in this.dataOutputs)
            {
                dataOutput.OutputCapture(buf);
            }
        }

        /// <summary>
        /// キャプチャー終了
        /// </summary>
        /// <param name="sampleCount">音源のサンプル数</param>
        public void FinalCapture(int sampleCount)
        {
            foreach (ICaptureDataOutput dataOutput in this.dataOutputs)
            {
                dataOutput.FinalCapture(sampleCount);
            }
        }
    }
}

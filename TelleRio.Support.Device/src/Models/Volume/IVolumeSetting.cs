namespace TelleRio.Support.Device.Models.Volume
{
    /// <summary>
    /// <span class="fixme">未使用</span>
    /// 音量の値を持つインターフェイス
    /// </summary>
    public interface IVolumeSetting
    {
        /// <summary>
        /// ボリュームを現在の音量を得る
        /// </summary>
        /// <returns>現在の音量</returns>
        VolumeValue GetVolume();

        /// <summary>
        /// ボリュームを設定する
        /// </summary>
        /// <param name="volumeValue">ボリューム</param>
        void SetVolume(VolumeValue volumeValue);
    }
}

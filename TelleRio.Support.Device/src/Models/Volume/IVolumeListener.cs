namespace TelleRio.Support.Device.Models.Volume
{
    /// <summary>
    /// color="red">未使用</color>
    /// VolumeChangedのコールバックリスナーインターフェイス
    /// </summary>
    public interface IVolumeListener
    {
        /// <summary>
        /// ボリューム変更時に呼ばれる
        /// </summary>
        void OnVolumeChanged(object sender, VolumeChangedEventArgs e);
    }
}

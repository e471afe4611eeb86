namespace TelleRio.Support.Device.Models.Device
{
    /// <summary>
    /// デバイスの状態が変更になった場合に発生するイベントのデリゲート
    /// </summary>
    /// <param name="sender">感知したオブジェクト</param>
    /// <param name="e">デバイスでんり引数</param>
    public delegate void DeviceStateChangedEventHandler(object sender, DeviceStateChangedEventArgs e);
}

namespace TelleRio.Support.Device.Models.Device
{
    /// <summary>
    /// デバイスが変更になった場合に発生するイベントのデリゲート
    /// </summary>
    /// <param name="sender">感知したオブジェクト</param>
    /// <param name="e">デバイスでんり引数</param>
    public delegate void DeviceListeningEventHandler(object sender, DeviceListeningEventArgs e);
}

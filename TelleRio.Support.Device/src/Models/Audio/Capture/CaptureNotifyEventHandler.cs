namespace TelleRio.Support.Device.Models.Audio.Capture
{
    /// <summary>
    /// 音量バッファを使えるようにしたときに呼ばれる
    /// </summary>
    public delegate void CaptureNotifyEventHandler(object sender, CaptureNotifyEventArgs e);
}

namespace TelleRio.Biz.Model.Center
{
    /// <summary>
    /// 中心的房间（考场的物理场所）
    /// </summary>
    public abstract class BaseCenterRoom
    {
    }
}

namespace TelleRio.Biz.Model.Center.Test
{
    /// <summary>
    /// 测试考场
    /// </summary>
    public abstract class BaseTestRoom
    {
    }
}

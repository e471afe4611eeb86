namespace TelleRio.Biz.Model.Test
{
    /// <summary>
    /// 测试批次
    /// </summary>
    public abstract class BaseTestBatch
    {
    }
}

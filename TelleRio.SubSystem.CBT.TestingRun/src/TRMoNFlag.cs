/*
 * Holds FlagValue: No, the zero default, or MoN for a mock test.
 */
namespace TelleRio.SubSystem.CBT.TestingRun
{
    /// <summary>
    /// 模拟（MoN）测试标志：模拟测试使用模拟题库数据。
    /// </summary>
    public class TRMoNFlag
    {
        public enum FlagValue
        {
            No,
            MoN,
        }
    }
}

/*
 * Lists the marking environments, formal or simulative. Values start at 1, so a default zero names
 * no member.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Marking
{
    /// <summary>
    /// 评分环境选项
    /// </summary>
    public class TRMKEnvironmentOption
    {
        public enum OptionValue
        {
            Formal = 1,
            Simulative = 2,
        }
    }
}

/*
 * Lists when marking happens, during testing or after it. Values start at 1, so a default zero
 * names no member.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Marking
{
    /// <summary>
    /// 评分时机选项
    /// </summary>
    public class TRMKOccasionOption
    {
        public enum OptionValue
        {
            InTesting = 1,
            AfterTesting = 2,
        }
    }
}

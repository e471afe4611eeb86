/*
 * Lists the marking locations, local or remote. Values start at 1, so a default zero names no
 * member.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Marking
{
    /// <summary>
    /// 评分地点选项
    /// </summary>
    public class TRMKLocationOption
    {
        public enum OptionValue
        {
            Local = 1,
            Remote = 2,
        }
    }
}

/*
 * Looks up a single testing centre by its SID string.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// 考试考试中心来源
/// </summary>
public interface ICBTTestingCenterSource
{
    CBTTestingCenterBase GetCBTTestingCenterBySID(string testingCenterSID);
}
}

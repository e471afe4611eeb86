/*
 * Looks up a single testing record by its SID.
 */
namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// 考试考试来源
/// </summary>
public interface ICBTTestingSource
{
    CBTTestingBase GetCBTTestingBySID(string testingSID);
}
}

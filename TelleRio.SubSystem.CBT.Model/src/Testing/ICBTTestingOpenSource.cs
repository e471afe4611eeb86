/*
 * Looks up a single testing opening by its SID.
 */
namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// 考试开考来源
/// </summary>
public interface ICBTTestingOpenSource
{
    CBTTestingOpenBase GetCBTTestingOpenBySID(string testingOpenSID);
}
}

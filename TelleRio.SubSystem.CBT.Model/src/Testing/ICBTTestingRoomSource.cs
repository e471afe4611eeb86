/*
 * Looks up a single testing room by its SID.
 */
namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// 考试考场来源
/// </summary>
public interface ICBTTestingRoomSource
{
    CBTTestingRoomBase GetCBTTestingRoomBySID(string testingRoomSID);
}
}

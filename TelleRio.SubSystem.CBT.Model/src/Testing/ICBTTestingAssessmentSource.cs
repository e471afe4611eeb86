/*
 * Looks up a single testing assessment by its SID.
 */
namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// 考试考核来源
/// </summary>
public interface ICBTTestingAssessmentSource
{
    CBTTestingAssessmentBase GetCBTTestingAssessmentBySID(string testingAssessmentSID);
}
}

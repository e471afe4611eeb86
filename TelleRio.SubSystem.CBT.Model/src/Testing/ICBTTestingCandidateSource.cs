/*
 * Looks up a single testing candidate by its SID string.
 */
using TelleRio.SubSystem.CBT.Model.Candidate;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    /// <summary>
/// 考试考生来源
/// </summary>
public interface ICBTTestingCandidateSource
{
    CBTTestingCandidateBase GetCBTTestingCandidateBySID(string testingCandidateSID);
}
}

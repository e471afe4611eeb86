/*
 * Declares verification of a candidate test code; it returns nothing.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
    public interface ITRCandidateVerifyService
    {
        void VerifyCandidateTestCode(string candidateTestCode);
    }
}

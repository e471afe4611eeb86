/*
 * Declares candidate lookups within a testing by SID or by test code, plus a reverse lookup that
 * returns the testing SIDs for a test code as an IdentifierList.
 */
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Candidate
{
    public interface ITRCandidateQueryService
    {
        TelleRio.SubSystem.CBT.TestingRun.Candidate.TRCandidate GetCandidateBySID(string candidateSID, string testingSID);
        TelleRio.SubSystem.CBT.TestingRun.Candidate.TRCandidate GetCandidateByTestCode(string candidateTestCode, string testingSID);
        IdentifierList GetTestingSIDsByTestCode(string candidateTestCode);
    }
}

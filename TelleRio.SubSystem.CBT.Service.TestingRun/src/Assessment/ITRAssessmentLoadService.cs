/*
 * Declares one call that yields a TRAssessment for a testing SID and assessment SID pair.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
    public interface ITRAssessmentLoadService
    {
        TRAssessment LoadAssessment(string testingSID, string assessmentSID);
    }
}

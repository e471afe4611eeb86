/*
 * Declares a cache contract for TRAssessment objects, addressed by testing SID alone or with an
 * assessment SID, offering reads, saves and removal at three scopes.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
    public interface ITRAssessmentCacheService
    {
        TRAssessment GetAssessmentBySID(string testingSID, string assessmentSID);
        ITRAssessmentCollection GetAssessmentsByTesting(string testingSID);
        void SaveAssessment(string testingSID, TRAssessment assessment);
        int RemoveAssessments();
        int RemoveAssessmentsByTesting(string testingSID);
        bool RemoveAssessmentBySID(string testingSID, string assessmentSID);
    }
}

/*
 * Declares reload calls that return their results through out parameters, either for every
 * assessment of a testing or for one assessment chosen by SID.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
    public interface ITRAssessmentManageService
    {
        void ReloadAllAssessments(string testingSID, out TelleRio.SubSystem.CBT.TestingRun.Assessment.ITRAssessmentCollection assessments);
        void ReloadAssessmentBySID(string testingSID, string assessmentSID, out TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessment assessment);
    }
}

/*
 * Declares how TRAssessmentAttrValContent records are looked up: the whole collection, or the
 * single record that matches an assessment code.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment
{
    public interface ITRAssessmentAttrValContentService
    {
        TelleRio.SubSystem.CBT.TestingRun.Assessment.ITRAssessmentAttrValContentCollection GetTRAssessmentAttrValContents();
        TelleRio.SubSystem.CBT.TestingRun.Assessment.TRAssessmentAttrValContent GetTRAssessmentAttrValContentByAssessmentCode(string assessmentCode);
    }
}

/*
 * Serves assessment attribute-value content; the collection getter builds a new
 * TestingRunAssessmentAttrValContentList on each call.
 */
using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp
{
    public class CBTTRAssessmentAttrValContentService : ITRAssessmentAttrValContentService
    {
        public CBTTRAssessmentAttrValContentService()
        { 
        }

        #region ITRAssessmentAttrValContentService 成员

        /// <summary>
        /// Nothing is cached, so no two callers ever share one returned list instance.
        /// </summary>
        public ITRAssessmentAttrValContentCollection GetTRAssessmentAttrValContents()
        {
            return new TestingRunAssessmentAttrValContentList();
        }

        public TRAssessmentAttrValContent GetTRAssessmentAttrValContentByAssessmentCode(string assessmentCode)
        {
            return null;
        }

        #endregion
    }
}

/*
 * Provides an ITRApplyAssessmentSource that never finds an assessment: GetInstance creates one
 * shared instance on its first call and reuses it.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class NullTRApplyAssessmentSource : ITRApplyAssessmentSource
    {
        private static NullTRApplyAssessmentSource _instance;
        private NullTRApplyAssessmentSource()
        {
        }

        public static NullTRApplyAssessmentSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NullTRApplyAssessmentSource(); 
            }

            return _instance;
        }

        public TRApplyAssessment GetTRApplyAssessmentBySID(string applyAssessmentSID)
        {
            // Every SID, including null or empty, gives null, so callers must handle a missing
            // assessment.
            return null;
        }
    }
}

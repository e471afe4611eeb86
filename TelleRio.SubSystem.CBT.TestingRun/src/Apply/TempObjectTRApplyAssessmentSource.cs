/*
 * Provides an ITRApplyAssessmentSource that builds an assessment from the requested SID instead of
 * looking one up; GetInstance creates one shared instance on its first call and reuses it.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class TempObjectTRApplyAssessmentSource : ITRApplyAssessmentSource
    {
        private static TempObjectTRApplyAssessmentSource _instance;
        /// <summary>
        /// The private constructor leaves GetInstance as the only way to get an instance.
        /// </summary>
        private TempObjectTRApplyAssessmentSource()
        {
        }

        public static TempObjectTRApplyAssessmentSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TempObjectTRApplyAssessmentSource();
            }

            return _instance;
        }

        public TRApplyAssessment GetTRApplyAssessmentBySID(string applyAssessmentSID)
        {
            // The SID is passed through unchanged, so the result depends only on what MakeWithSID
            // builds from it.
            return TRApplyAssessment.MakeWithSID(applyAssessmentSID);
        }
    }
}

/*
 * Supplies apply assessment papers as SID-only placeholders through one lazily created shared
 * instance. No data is loaded; each call just wraps the requested SID.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class TempObjectTRApplyAssessmentPaperSource : ITRApplyAssessmentPaperSource
    {
        private static TempObjectTRApplyAssessmentPaperSource _instance;
        private TempObjectTRApplyAssessmentPaperSource()
        {
        }

        public static TempObjectTRApplyAssessmentPaperSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TempObjectTRApplyAssessmentPaperSource();
            }

            return _instance;
        }

        public TRApplyAssessmentPaper GetTRApplyAssessmentPaperBySID(string applyAssessmentPaperSID)
        {
            // Each call builds a new object, so two calls with the same SID do not return the same
            // instance.
            return TRApplyAssessmentPaper.MakeWithSID(applyAssessmentPaperSID);
        }
    }
}

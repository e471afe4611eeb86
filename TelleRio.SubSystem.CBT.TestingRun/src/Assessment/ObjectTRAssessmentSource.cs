/*
 * Serves one already loaded assessment as an assessment source. A lookup returns it only when the
 * SID matches exactly by ordinal comparison, and returns null otherwise or when no assessment was
 * given.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    /// <summary>
    /// 以一个已加载的评测对象作为评测来源：只认该评测的SID。
    /// </summary>
    public class ObjectTRAssessmentSource : ITRAssessmentSource
    {
        public ObjectTRAssessmentSource(TRAssessment assessment)
        {
            this.Assessment = assessment;
        }

        public TRAssessment Assessment { get; protected set; }

        public TRAssessment GetTRAssessmentBySID(string assessmentSID)
        {
            if (this.Assessment == null || !string.Equals(this.Assessment.SID, assessmentSID)) return null;

            return this.Assessment;
        }
    }
}

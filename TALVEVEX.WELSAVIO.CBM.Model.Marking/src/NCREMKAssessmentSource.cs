/*
 * Provides two INCREMKAssessmentSource lookups. One never finds anything; the other holds a single
 * assessment and returns it only when the requested SID matches.
 */
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKAssessmentSource : INCREMKAssessmentSource
    {
        private static NullNCREMKAssessmentSource _instance;
        public static NullNCREMKAssessmentSource GetInstance()
        {
            // Created on the first call and reused after that. The private constructor makes this
            // the only way to get an instance.
            if (_instance == null)
            {
                _instance = new NullNCREMKAssessmentSource();
            }
            return _instance;
        }
        private NullNCREMKAssessmentSource()
        {
        }
        public NCREMKAssessment GetMKAssessmentBySID(string mkAssessmentSID)
        {
            // Always null, whatever SID is asked for.
            return null;
        }
    }

    public class ObjectNCREMKAssessmentSource : INCREMKAssessmentSource
    {
        public NCREMKAssessment MKAssessment;
        public ObjectNCREMKAssessmentSource(NCREMKAssessment mkAssessment)
        {
            this.MKAssessment = mkAssessment;
        }
        public NCREMKAssessment GetMKAssessmentBySID(string mkAssessmentSID)
        {
            // A null held assessment gives null, and so does an SID that fails EqualsSID.
            if (MKAssessment == null || !MKAssessment.EqualsSID(mkAssessmentSID))
            {
                return null;
            }
            return MKAssessment;
        }
    }
}

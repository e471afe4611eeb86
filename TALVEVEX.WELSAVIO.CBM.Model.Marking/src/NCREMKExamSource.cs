/*
 * Exam lookups behind INCREMKExamSource: a shared stateless source that always answers null, and
 * one that wraps a single exam and returns it only when EqualsSID accepts the requested SID, and
 * null otherwise.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKExamSource : INCREMKExamSource
    {
        private static NullNCREMKExamSource _instance;

        public static NullNCREMKExamSource GetInstance()
        {
            // Created on the first request and reused after that.
            if (_instance == null)
            {
                _instance = new NullNCREMKExamSource();
            }
            return _instance;
        }

        private NullNCREMKExamSource()
        {
        }

        public NCREMKExam GetMKExamBySID(string mkExamSID)
        {
            return null;
        }
    }

    public class ObjectNCREMKExamSource : INCREMKExamSource
    {
        public NCREMKExam MKExam;

        public ObjectNCREMKExamSource(NCREMKExam mkExam)
        {
            MKExam = mkExam;
        }

        public NCREMKExam GetMKExamBySID(string mkExamSID)
        {
            return MKExam != null && MKExam.EqualsSID(mkExamSID) ? MKExam : null;
        }
    }
}

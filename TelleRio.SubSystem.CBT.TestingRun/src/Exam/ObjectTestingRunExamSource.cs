/*
 * Exam source backed by one in-memory TRExam, handed back only when the requested SID matches its
 * own.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
    public class ObjectTestingRunExamSource : ITRExamSource
    {
        private TRExam _Exam;

        public ObjectTestingRunExamSource(TRExam exam)
        {
            this.Exam = exam;
        }

        public TRExam Exam
        {
            get
            {
                return this._Exam;
            }
            protected set
            {
                this._Exam = value;
            }
        }

        public TRExam GetTestingRunExamBySID(string examSID)
        {
            // A null exam and a mismatched SID both yield null, so callers cannot tell the two
            // cases apart.
            if ((
                    (this.Exam == null)
                    ||
                    (!this.Exam.EqualsSID(examSID))
                ))
            {
                return null;
            }

            return this.Exam;
        }
    }
}

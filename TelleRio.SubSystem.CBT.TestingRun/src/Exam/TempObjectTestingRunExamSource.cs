/*
 * Exam source that keeps only an SID and, on a match, builds a new TRExam from that SID with each
 * call.
 */
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
    public class TempObjectTestingRunExamSource : ITRExamSource
    {
        private string _ExamSID;

        public TempObjectTestingRunExamSource(string examSID)
        {
            this.ExamSID = examSID;
        }

        public string ExamSID
        {
            get
            {
                return this._ExamSID;
            }
            protected set
            {
                this._ExamSID = value;
            }
        }

        public TRExam GetTestingRunExamBySID(string examSID)
        {
            // String.Equals is ordinal and case-sensitive, and two nulls are equal, so a null
            // stored SID matches a null request.
            if (!String.Equals(this.ExamSID, examSID))
            {
                return null;
            }

            return TRExam.MakeWithSID(examSID);
        }
    }
}

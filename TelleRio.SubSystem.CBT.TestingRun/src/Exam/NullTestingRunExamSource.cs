/*
 * Supplies a do-nothing exam source: a single lazily created instance whose lookup returns null
 * for any exam SID.
 */
using TelleRio.SubSystem.CBT.Model;

namespace TelleRio.SubSystem.CBT.TestingRun.Exam
{
    public class NullTestingRunExamSource : ITRExamSource
    {
        static NullTestingRunExamSource _instance;
        NullTestingRunExamSource() { }

        public static NullTestingRunExamSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NullTestingRunExamSource();
            }
            return _instance;
        }

        #region ITRExamSource 成员

        /// <summary>
        /// Ignores examSID and returns null for every input, including null or empty SIDs.
        /// </summary>
        public TRExam GetTestingRunExamBySID(string examSID)
        {
            return null;
        }

        #endregion
    }
}

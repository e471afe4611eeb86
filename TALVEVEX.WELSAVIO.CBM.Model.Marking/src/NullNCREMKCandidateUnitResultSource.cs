/*
 * A unit result source that returns null for every SID, shared as one instance created on the
 * first GetInstance call.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKCandidateUnitResultSource : INCREMKCandidateUnitResultSource
    {
        private static NullNCREMKCandidateUnitResultSource _instance;
        public static NullNCREMKCandidateUnitResultSource GetInstance()
        {
            if (_instance == null)
            {
                // Created only when no instance exists yet; every later call returns the same
                // object.
                _instance = new NullNCREMKCandidateUnitResultSource();
            }
            return _instance;
        }
        private NullNCREMKCandidateUnitResultSource()
        {
        }
        public NCREMKCandidateUnitResult GetMKCandidateUnitResultBySID(string mkCandidateUnitResultSID)
        {
            // Always null.
            return null;
        }
    }
}

/*
 * A paper result source that never finds anything, shared as one lazily created instance; every
 * lookup returns null.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKCandidatePaperResultSource : INCREMKCandidatePaperResultSource
    {
        private static NullNCREMKCandidatePaperResultSource _instance;
        public static NullNCREMKCandidatePaperResultSource GetInstance()
        {
            // Built on the first call and reused after that. The private constructor leaves no
            // other way to create an instance.
            if (_instance == null)
            {
                _instance = new NullNCREMKCandidatePaperResultSource();
            }
            return _instance;
        }
        private NullNCREMKCandidatePaperResultSource()
        {
        }
        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID)
        {
            return null;
        }
    }
}

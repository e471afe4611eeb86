/*
 * An INCREMKCandidateSource whose lookup always returns null, whatever SID is asked for. It is
 * reached through a single instance that GetInstance creates on its first call and reuses
 * afterwards, and the private constructor prevents any other instances.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKCandidateSource : INCREMKCandidateSource
    {
        private static NullNCREMKCandidateSource _instance;

        public static NullNCREMKCandidateSource GetInstance()
        {
            if (NullNCREMKCandidateSource._instance == null)
            {
                NullNCREMKCandidateSource._instance = new NullNCREMKCandidateSource();
            }
            return NullNCREMKCandidateSource._instance;
        }

        private NullNCREMKCandidateSource()
        { }

        #region INCREMKCandidateSource 成员

        public NCREMKCandidate GetMKCandidateBySID(string mkCandidateSID)
        {
            return null;
        }

        #endregion
    }
}

/*
 * An INCREMKCandidateSource holding a single candidate. A lookup returns that candidate only when
 * it is not null and its SID matches through EqualsSID.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectNCREMKCandidateSource : INCREMKCandidateSource
    {
        public ObjectNCREMKCandidateSource(NCREMKCandidate mkCandidate)
        {
            this.MKCandidate = mkCandidate;
        }

        #region INCREMKCandidateSource 成员

        public NCREMKCandidate GetMKCandidateBySID(string mkCandidateSID)
        {
            if ((this.MKCandidate == null) || !this.MKCandidate.EqualsSID(mkCandidateSID))
            {
                return null;
            }
            return this.MKCandidate;
        }

        #endregion
        /// <summary>
        /// This is a public field, so it can be replaced after construction, and every lookup reads
        /// its current value.
        /// </summary>
        public NCREMKCandidate MKCandidate;
    }
}

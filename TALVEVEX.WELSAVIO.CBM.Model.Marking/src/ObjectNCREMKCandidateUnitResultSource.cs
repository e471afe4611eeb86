/*
 * A unit result source around one held result, which it returns only when asked for that result's
 * SID.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectNCREMKCandidateUnitResultSource : INCREMKCandidateUnitResultSource
    {
        public NCREMKCandidateUnitResult MKCandidateUnitResult;
        public ObjectNCREMKCandidateUnitResultSource(NCREMKCandidateUnitResult mkCandidateUnitResult)
        {
            this.MKCandidateUnitResult = mkCandidateUnitResult;
        }
        public NCREMKCandidateUnitResult GetMKCandidateUnitResultBySID(string mkCandidateUnitResultSID)
        {
            // Returns null if nothing is held or if EqualsSID rejects the SID. Because the field
            // is public, the held result can be replaced between calls.
            if (MKCandidateUnitResult == null ||
                !MKCandidateUnitResult.EqualsSID(mkCandidateUnitResultSID))
            {
                return null;
            }
            return MKCandidateUnitResult;
        }
    }
}

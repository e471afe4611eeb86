/*
 * A paper result source over a single held result, which it returns only when asked for that
 * result's SID.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectNCREMKCandidatePaperResultSource : INCREMKCandidatePaperResultSource
    {
        public NCREMKCandidatePaperResult MKCandidatePaperResult;
        public ObjectNCREMKCandidatePaperResultSource(NCREMKCandidatePaperResult mkCandidatePaperResult)
        {
            this.MKCandidatePaperResult = mkCandidatePaperResult;
        }
        public NCREMKCandidatePaperResult GetMKCandidatePaperResultBySID(string mkCandidatePaperResultSID)
        {
            // Returns null when nothing is held or when the held result's EqualsSID rejects the
            // SID. The public field can be replaced between calls.
            if (MKCandidatePaperResult == null ||
                !MKCandidatePaperResult.EqualsSID(mkCandidatePaperResultSID))
            {
                return null;
            }
            return MKCandidatePaperResult;
        }
    }
}

/*
 * Presents an NCREMKCandidate as a BaseTestCandidate by forwarding GetSID to its GetTRCandidateSID
 * and GetTestCode to its GetTestCode. The field is read on each call, so a null MKCandidate fails
 * only when one of these calls runs.
 */
using TelleRio.Biz.Model.Candidate.Test;
using TelleRio.Biz.Model.Candidate;
using TelleRio.Biz.Model.Test;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCRETRMKCandidateProxy : BaseTestCandidate
    {
        public NCRETRMKCandidateProxy(NCREMKCandidate mkCandidate)
        {
            this.MKCandidate = mkCandidate;
        }

        public override string GetSID()
        {
            return MKCandidate.GetTRCandidateSID();
        }

        public override string GetTestCode()
        {
            return MKCandidate.GetTestCode();
        }

        public NCREMKCandidate MKCandidate;
    }
}

/*
 * A paper source around one held paper. It returns the paper only when the requested marking SID
 * or testing paper SID matches.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class ObjectNCREMKPaperSource : INCREMKPaperSource
    {
        public NCREMKPaper MKPaper;
        public ObjectNCREMKPaperSource(NCREMKPaper mkPaper)
        {
            this.MKPaper = mkPaper;
        }

        public NCREMKPaper GetMKPaperBySID(string mkPaperSID)
        {
            // Returns null when no paper is held or when EqualsSID fails.
            if (MKPaper == null ||
                !MKPaper.EqualsSID(mkPaperSID))
            {
                return null;
            }
            return MKPaper;
        }

        public NCREMKPaper GetMKPaperByTRPaperSID(string trPaperSID)
        {
            // Applies the same test against TRPaperSID, through EqualsTRPaperSID.
            if (MKPaper == null ||
                !MKPaper.EqualsTRPaperSID(trPaperSID))
            {
                return null;
            }
            return MKPaper;
        }
    }
}

/*
 * A paper source that finds nothing by either marking SID or testing paper SID, kept as one
 * instance created on first use.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NullNCREMKPaperSource : INCREMKPaperSource
    {
        private static NullNCREMKPaperSource _instance;
        public static NullNCREMKPaperSource GetInstance()
        {
            if (_instance == null)
            {
                _instance = new NullNCREMKPaperSource();
            }
            return _instance;
        }
        private NullNCREMKPaperSource()
        {
        }
        public NCREMKPaper GetMKPaperBySID(string mkPaperSID)
        {
            // Null for every SID.
            return null;
        }
        public NCREMKPaper GetMKPaperByTRPaperSID(string trPaperSID)
        {
            return null;
        }
    }
}

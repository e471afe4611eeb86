/*
 * Carries one paper identifier as context for candidate statistics; the parameterless constructor
 * leaves it null.
 */
namespace TALVEVEX.WELSAVIO.CBT.Stating.Models
{
    public class STCandidateSNStatContext
    {
        public string TRPaperSID;

        public STCandidateSNStatContext()
        {
            // empty
        }

        public STCandidateSNStatContext(string trPaperSID)
        {
            this.TRPaperSID = trPaperSID;
        }
    }
}

/*
 * Plain carrier for the seven TR-side SIDs of a paper result, from session down to exam, filled
 * when MakeFromFull builds transfer copies.
 */
namespace TALVEVEX.WELSAVIO.CBM.Model.Marking
{
    public class NCREMKTRContext
    {
        public string TRSessionSID;

        public string TRApplyAssessmentSID;

        public string TRApplyAssessmentPaperSID;

        public string TRPaperSID;

        public string TRAssessmentSID;

        public string TRTestingSID;

        public string TRExamSID;

        public NCREMKTRContext()
        {
        }

        /// <summary>
        /// All seven parameters are strings bound by position, so a swapped pair compiles and
        /// silently stores each SID in the wrong field.
        /// </summary>
        public NCREMKTRContext(string trSessionSID, 
            string trApplyAssessmentSID, string trApplyAssessmentPaperSID, 
            string trPaperSID, string trAssessmentSID, string trTestingSID, string trExamSID)
        {
            TRSessionSID = trSessionSID;
            TRApplyAssessmentSID = trApplyAssessmentSID;
            TRApplyAssessmentPaperSID = trApplyAssessmentPaperSID;
            TRPaperSID = trPaperSID;
            TRAssessmentSID = trAssessmentSID;
            TRTestingSID = trTestingSID;
            TRExamSID = trExamSID;
        }
    }
}

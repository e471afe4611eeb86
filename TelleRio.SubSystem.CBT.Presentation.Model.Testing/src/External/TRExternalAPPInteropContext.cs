/*
 * Groups the data package name, item, candidate, assessment identifiers and paper of a test run;
 * external application handlers take it to build their execute contexts. Every field is public and
 * writable, and the parameterless constructor leaves all of them null.
 */
namespace TelleRio.SubSystem.CBT.Presentation.Model.Testing.External
{
    using TelleRio.SubSystem.CBT.TestingRun.Candidate;
    using TelleRio.SubSystem.CBT.TestingRun.Paper;

    public class TRExternalAPPInteropContext
    {
        public string DataPackageName;
        public TRItem Item;
        public TRCandidate Candidate;
        public string ApplyAssessmentSID;
        public string AssessmentSID;
        public TRPaper Paper;

        public TRExternalAPPInteropContext()
        {

        }

        public TRExternalAPPInteropContext(string dataPackageName, TRItem item, TRCandidate candidate, string applyAssessmentSID, string assessmentSID, TRPaper paper)
        {
            this.DataPackageName = dataPackageName;
            this.Item = item;
            this.Candidate = candidate;
            this.ApplyAssessmentSID = applyAssessmentSID;
            this.AssessmentSID = assessmentSID;
            this.Paper = paper;
        }

        public string GetPaperSID()
        {   
            // Returns null instead of throwing when no paper is set.
            return this.Paper == null ? null : this.Paper.GetSID();
        }
    }
}

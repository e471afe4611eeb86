/*
 * Declares the abstract contract a CBT testing arrangement implements: its own SID, the candidate,
 * assessment and open objects it ties together, and each of their SIDs.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TelleRio.SubSystem.CBT.Model.Testing
{
    public abstract class CBTTestingArrangeBase
    {
        public abstract string GetSID();

        public abstract CBTTestingCandidateBase GetCBTTestingCandidate();

        public abstract CBTTestingAssessmentBase GetCBTTestingAssessment();

        public abstract CBTTestingOpenBase GetCBTTestingOpen();

        public abstract string GetTestingCandidateSID();

        public abstract string GetTestingAssessmentSID();

        public abstract string GetTestingOpenSID();
    }    
}

using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Session
{
    /// <summary>
    /// Tracks a session together with its current assessment SID and applied assessment SID. Null
    /// is the marker for "no assessment" in both slots. Clear methods put the marker back, and the
    /// Exists methods compare against it through Identifier.EqualSID. All properties have public
    /// setters, so any caller can change the state directly.
    /// </summary>
    public class TRSessionProcess
    {
        private TRSession _Session;
        private string _AssessmentSID;

        private string _ApplyAssessmentSID;

        /// <summary>
        /// Both markers are null and readonly, so clearing a slot stores null and the Exists checks
        /// compare with null.
        /// </summary>
        public static readonly string EmptyAssessmentSID = null;
        public static readonly string EmptyApplyAssessmentSID = null;

        public TRSessionProcess(TRSession session, string assessmentSID, string applyAssessmentSID)
        {
            Session = session;
            AssessmentSID = assessmentSID;
            ApplyAssessmentSID = applyAssessmentSID;
        }

        /// <summary>
        /// Keeps the session but starts with neither an assessment nor an applied assessment.
        /// </summary>
        public static TRSessionProcess MakeEmpty(TRSession session)
        {
            return new TRSessionProcess(session, EmptyAssessmentSID, EmptyApplyAssessmentSID);
        }

        public TRSession Session
        {
            get
            {
                return this._Session;
            }
            set
            {
                this._Session = value;
            }
        }
        public string AssessmentSID
        {
            get
            {
                return this._AssessmentSID;
            }
            set
            {
                this._AssessmentSID = value;
            }
        }

       

        public string ApplyAssessmentSID
        {
            get
            {
                return this._ApplyAssessmentSID;
            }
            set
            {
                this._ApplyAssessmentSID = value;
            }
        }

        /// <summary>
        /// Clears only the current assessment; the applied assessment SID is left as it was.
        /// </summary>
        public void ClearAssessment()
        {
            AssessmentSID = EmptyAssessmentSID;
        }

        public void ClearApplyAssessment()
        {
            ApplyAssessmentSID = EmptyApplyAssessmentSID;
        }

        public bool ExistsSession()
        {
            // Checks the reference only; the session's own state is not examined.
            return this.Session != null;
        }

        public bool ExistsAssessment()
        {
            // False after ClearAssessment or MakeEmpty, since the SID then equals the null marker.
            return !Identifier.EqualSID(AssessmentSID, EmptyAssessmentSID);
        }

        public bool ExistsApplyAssessment()
        {
            return !Identifier.EqualSID(ApplyAssessmentSID, EmptyApplyAssessmentSID);
        }

        /// <summary>
        /// Compares through Identifier.EqualSID rather than by reference.
        /// </summary>
        public bool EqualsAssessment(string assessmentSID)
        {
            return Identifier.EqualSID(AssessmentSID, assessmentSID);
        }

    }
}

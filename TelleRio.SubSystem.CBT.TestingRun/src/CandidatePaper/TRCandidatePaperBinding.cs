/*
 * Holds the four SIDs that tie one paper to a candidate's assessment within a testing run; they
 * are set once by the constructor, and the Get methods return the same values as the properties.
 */
#region Using Directives

using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using System;

#endregion Using Directives

namespace TelleRio.SubSystem.CBT.TestingRun.CandidatePaper
{
    /// <summary>
    /// 候选人试卷绑定。
    /// </summary>
    public class TRCandidatePaperBinding
    {
        #region Public Constructors

        /// <summary>
        /// Takes the SIDs in the order paper, assessment, candidate, testing, which differs from
        /// the testing, candidate, assessment order of TRCandidateAssessment.GenerateKeyCode, so
        /// callers must not swap them. No argument is checked, so null SIDs are stored as given.
        /// </summary>
        public TRCandidatePaperBinding(String paperSID, String assessmentSID, String candidateSID, String testingSID)
        {
            PaperSID = paperSID;
            AssessmentSID = assessmentSID;
            CandidateSID = candidateSID;
            TestingSID = testingSID;
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// 试卷SID。
        /// </summary>
        public String PaperSID { get; protected set; }

        /// <summary>
        /// 考试SID。
        /// </summary>
        public String AssessmentSID { get; protected set; }

        /// <summary>
        /// 候选人SID。
        /// </summary>
        public String CandidateSID { get; protected set; }

        /// <summary>
        /// 测试运行SID。
        /// </summary>
        public String TestingSID { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        public String GetPaperSID()
        {
            return PaperSID;
        }

        public String GetAssessmentSID()
        {
            return AssessmentSID;
        }

        public String GetCandidateSID()
        {
            return CandidateSID;
        }

        public String GetTestingSID()
        {
            return TestingSID;
        }

        #endregion Public Methods
    }
}

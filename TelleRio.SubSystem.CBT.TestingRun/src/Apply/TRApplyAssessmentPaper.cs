/*
 * Describes one paper attached to an assessment application, identified by its own SID and by the
 * paper's SID. It can also link to a progress record and a testing. The factory methods build
 * partial instances in which ApplyAssessment is always null. MakeWithSID carries only the SID.
 * MakeWithStatUsage also builds a progress record from an integer state and begin and end times.
 */
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.DataField;
using TelleRio.Support.Functions;
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class TRApplyAssessmentPaper
    {
        public TRApplyAssessmentPaper(TRApplyAssessment applyAssessment, string sid, string paperSID)
        {
            this.ApplyAssessment = applyAssessment;
            this.SID = sid;
            this.PaperSID = paperSID;
        }

        public static string MakeSID()
        {
            return SIDObject.NewSID();
        }

        public static TRApplyAssessmentPaper MakeWithStatUsage(string sid, string paper, int progressState, string extractResult, string preprogressResult, DateTime beginTime, DateTime endTime)
        {
            // The paper is created first so that the progress record can hold a reference back to
            // it.
            TRApplyAssessmentPaper trApplyAssessmentPaper = new TRApplyAssessmentPaper(null, sid, paper);
            // The integer progressState is turned into a ProgressState through ConvertFromInteger
            // before the progress record is built.
            trApplyAssessmentPaper.ApplyAssessmentPaperProcess = new TRApplyAssessmentPaperProgress(
                trApplyAssessmentPaper,
                ProgressState.ConvertFromInteger(progressState), beginTime, endTime);
            return trApplyAssessmentPaper;
            
        }

        public static TRApplyAssessmentPaper MakeWithSID(string applyAssessmentPaperSID)
        {
            // Only SID is set. PaperSID, ApplyAssessment and the progress record all stay null.
            return new TRApplyAssessmentPaper(null, applyAssessmentPaperSID, null);
        }

        public String SID { get; protected set; }

        public String PaperSID { get; protected set; }

        public TRApplyAssessment ApplyAssessment { get; protected set; }

        public TRApplyAssessmentPaperProgress ApplyAssessmentPaperProcess { get; protected set; }

        /// <summary>
        /// Unlike the other properties, Testing has a public setter, so callers attach the testing
        /// after construction.
        /// </summary>
        public TRTesting Testing { get; set; }

        public bool EqualsSID(string applyAssessmentPaperSID)
        {
            // Matching goes through Identifier.EqualSID rather than plain string equality.
            return Identifier.EqualSID(this.SID, applyAssessmentPaperSID);
        }

        public string GetTestingSID()
        {
            // Returns null while no testing has been attached.
            return (this.Testing == null) ? null : this.Testing.SID;
        }
    }
}

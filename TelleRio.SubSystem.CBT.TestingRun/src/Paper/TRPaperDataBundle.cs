/*
 * Converts a TRPaper to a flat bundle of strings and back, reducing the linked assessment to its
 * SID. Rebuilding passes DateTime.MinValue as the third TRPaper constructor argument, so that
 * value does not survive a round trip.
 */
using System;

using TelleRio.SubSystem.CBT.TestingRun.Assessment;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper
{
    public class TRPaperDataBundle
    {
        public string SID;
        public string Name;
        public string Code;
        /// <summary>
        /// Null when the source paper had no assessment.
        /// </summary>
        public string AssessmentSID;

        public static TRPaperDataBundle FromTRPaper(TRPaper trPaper)
        {
            return new TRPaperDataBundle()
            {
                SID = trPaper.SID,
                Name = trPaper.Name,
                Code = trPaper.Code,
                AssessmentSID = (trPaper.Assessment != null) ? trPaper.Assessment.SID : null
            };
        }

        public static TRPaper ToTRPaper(TRPaperDataBundle dataBundle, TRAssessment trAssessment)
        {
            return new TRPaper(dataBundle.SID, dataBundle.Name, DateTime.MinValue)
            {
                Code = dataBundle.Code,
                Assessment = trAssessment,
            };
        }

        /// <summary>
        /// Resolves the assessment from the stored SID through the source, whereas the other
        /// overload takes an assessment object the caller already holds.
        /// </summary>
        public static TRPaper ToTRPaper(TRPaperDataBundle dataBundle, ITRAssessmentSource trAssessmentSource)
        {
            return new TRPaper(dataBundle.SID, dataBundle.Name, DateTime.MinValue)
            {
                Code = dataBundle.Code,
                Assessment = trAssessmentSource.GetTRAssessmentBySID(dataBundle.AssessmentSID)
            };
        }
    }
}

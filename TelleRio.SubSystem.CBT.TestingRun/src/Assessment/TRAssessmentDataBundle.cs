/*
 * Converts an in-progress assessment (TRAssessment) to a flat bundle of plain fields and back,
 * singly or over a sequence. Going out, the testing is kept only as its SID, the time limit
 * becomes a float through ToStandard, and each paper is converted by
 * TRPaperDataBundle.FromTRPaper. Coming back, the assessment is built first, each paper is rebuilt
 * with that new assessment passed in, and the testing is attached last. The testing is either
 * given directly or looked up by TestingSID through an ITRTestingSource.
 */
using System;
using System.Collections.Generic;
using TelleRio.Biz.DataField;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.TestingRun.Assessment
{
    //运行中考核数据包
    public class TRAssessmentDataBundle
    {
        public string SID;
        public DateTime CreateTime;
        public string Name;
        public string Code;
        public string AttrVals;
        /// <summary>
        /// Starts as an empty list so FromTRAssessment can add papers straight away; ToTRAssessment
        /// loops over it directly, so it must not be null.
        /// </summary>
        public List<TRPaperDataBundle> TRPapers = new List<TRPaperDataBundle>();

        public UsingState.UsingStateValue UsingState;
        public DateTimeRange EffectiveTimeRange;
        /// <summary>
        /// Holds the output of TimeValue.ToStandard, and ToTRAssessment turns it back with
        /// TimeValue.FromStandard, so both sides must use the same standard form.
        /// </summary>
        public float TimingMaxDuration;

        /// <summary>
        /// Only the testing's SID is stored; the ToTRAssessment overload that takes an
        /// ITRTestingSource resolves it back to an object.
        /// </summary>
        public string TestingSID;

        public static TRAssessmentDataBundle FromTRAssessment(TRAssessment assessment)
        {
            TRAssessmentDataBundle result = new TRAssessmentDataBundle();

            result.SID = assessment.SID;
            result.CreateTime = assessment.CreateTime;
            result.Name = assessment.Name;
            result.Code = assessment.Code;
            result.AttrVals = assessment.AttrVals;
            result.UsingState = assessment.UsingState;
            result.EffectiveTimeRange = assessment.EffectiveTimeRange;
            result.TimingMaxDuration = assessment.TimingMaxDuration.ToStandard();
            result.TestingSID = assessment.GetTestingSID();

            foreach (TRPaper trPaper in assessment.Papers)
            {
                result.TRPapers.Add(TRPaperDataBundle.FromTRPaper(trPaper));
            }

            return result;
        }
        public static List<TRAssessmentDataBundle> FromTRAssessments(IEnumerable<TRAssessment> assessments)
        {
            List<TRAssessmentDataBundle> result = new List<TRAssessmentDataBundle>();
            foreach (TRAssessment tRAassessment in assessments)
            {
                result.Add(FromTRAssessment(tRAassessment));
            }
            return result;
        }

        /// <summary>
        /// The assessment must exist before the paper loop because each TRPaperDataBundle.ToTRPaper
        /// call receives it.
        /// </summary>
        public static TRAssessment ToTRAssessment(TRAssessmentDataBundle dataBundle,
            TRTesting testing)
        {
            // AttrVals is not passed to the constructor, so it is set afterwards.
            TRAssessment result = new TRAssessment(
                dataBundle.SID,
                dataBundle.CreateTime,
                dataBundle.Name,
                dataBundle.Code,
                dataBundle.UsingState,
                dataBundle.EffectiveTimeRange.Begin,
                dataBundle.EffectiveTimeRange.End,
                TimeValue.FromStandard(dataBundle.TimingMaxDuration));
            result.AttrVals = dataBundle.AttrVals;

            foreach (TRPaperDataBundle trPaperDataBundle in dataBundle.TRPapers)
            {
                result.Papers.Add(TRPaperDataBundle.ToTRPaper(trPaperDataBundle, result));
            }

            result.Testing = testing;

            return result;
        }
        public static TRAssessment ToTRAssessment(TRAssessmentDataBundle dataBundle,
            ITRTestingSource testingSource)
        {
            // Whatever GetTRTestingBySID returns for TestingSID is passed on unchecked as the
            // testing.
            return ToTRAssessment(dataBundle, testingSource.GetTRTestingBySID(dataBundle.TestingSID));
        }
        public static TRAssessmentList ToTRAssessments(IEnumerable<TRAssessmentDataBundle> dataBundles,
            ITRTestingSource testingSource)
        {
            // Results keep the input order, and every bundle is resolved through the same testing
            // source.
            TRAssessmentList result = new TRAssessmentList();
            foreach (TRAssessmentDataBundle tRAassessmentDataBundle in dataBundles)
            {
                result.Add(ToTRAssessment(tRAassessmentDataBundle, testingSource));
            }
            return result;
        }
    }
}

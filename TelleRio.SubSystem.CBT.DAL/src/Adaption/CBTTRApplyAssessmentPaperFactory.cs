/*
 * Converts an applied assessment paper between its model object and its database record, resolving
 * and storing the associated testing.
 */
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.TestingRun.Apply;
using TelleRio.SubSystem.CBT.TestingRun.Testing;

namespace TelleRio.SubSystem.CBT.DAL.Adaption
{
    /// <summary>
    /// CBT报考试卷工厂：报考试卷与数据库对象之间的类型转换。
    /// </summary>
    public static class CBTTRApplyAssessmentPaperFactory
    {
        /// <summary>
        /// applyAssessment可为空（不关联报考）；试次由testingSource按TESTING查得。
        /// </summary>
        public static TRApplyAssessmentPaper MakeApplyAssessmentPaperFromEntity(CBT_TR_APPLY_ASSESSMENT_PAPER entity, TRApplyAssessment applyAssessment, ITRTestingSource testingSource)
        {
            if (entity == null) return null;

            // Without a testing source, the paper's Testing stays null even if the record names
            // one.
            return new TRApplyAssessmentPaper(applyAssessment, entity.SID, entity.PAPER)
            {
                Testing = testingSource == null ? null : testingSource.GetTRTestingBySID(entity.TESTING)
            };
        }

        public static CBT_TR_APPLY_ASSESSMENT_PAPER MakeEntityFromApplyAssessmentPaper(TRApplyAssessmentPaper applyAssessmentPaper)
        {
            // The testing SID is taken from the paper first and otherwise from its apply
            // assessment; it is null when neither provides one, and a missing apply assessment
            // stores a null reference.
            return new CBT_TR_APPLY_ASSESSMENT_PAPER(applyAssessmentPaper.SID,
                applyAssessmentPaper.ApplyAssessment == null ? null : applyAssessmentPaper.ApplyAssessment.SID,
                applyAssessmentPaper.PaperSID,
                applyAssessmentPaper.GetTestingSID() ?? (applyAssessmentPaper.ApplyAssessment == null ? null : applyAssessmentPaper.ApplyAssessment.GetTestingSID()));
        }
    }
}

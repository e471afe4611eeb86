/*
 * Declares how assessment-paper progress records are saved and read. A single record is read by
 * paper SID with a caller-supplied ITRApplyAssessmentPaperSource, and a list holds the records
 * that belong to one applied assessment.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply
{
    using System.Collections.Generic;

    using TelleRio.SubSystem.CBT.TestingRun.Apply;

    public interface ITRApplyAssessmentPaperProgressService
    {
        void SaveApplyAssessmentPaperProgress(TRApplyAssessmentPaperProgress applyAssessmentPaperProgress);

        TRApplyAssessmentPaperProgress GetApplyAssessmentPaperProgressBySID(string applyAssessmentPaperSID,
                                                                            ITRApplyAssessmentPaperSource
                                                                                applyAssessmentPaperSource);

        ///<summary>
        /// 根据评测标识获得评测试卷进度纪录集合
        ///</summary>
        List<TRApplyAssessmentPaperProgress> GetApplyAssessmentPaperProgressesByApplyAssessmentSID(
            string applyAssessmentSID);
    }
}

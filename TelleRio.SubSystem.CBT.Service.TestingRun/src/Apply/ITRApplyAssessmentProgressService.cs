/*
 * Declares how progress for an applied assessment is stored. A whole progress record can be saved,
 * or only its progress state or last submit time can be updated by SID. Reads return either the
 * full record, built with a caller-supplied ITRApplyAssessmentSource, or only its progress state.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply
{
    using System;

    using static TelleRio.Biz.DataField.ProgressState;
    using TelleRio.SubSystem.CBT.TestingRun.Apply;

    public interface ITRApplyAssessmentProgressService
    {
        void SaveApplyAssessmentProgress(TRApplyAssessmentProgress applyAssessmentProgress);

        void UpdateApplyAssessmentProgressState(string applyAssessmentSID, ProgressStateValue progressState);

        void UpdateApplyAssessmentLastSubmitTime(string applyAssessmentSID, DateTime lastSubmitTime);


        TRApplyAssessmentProgress GetApplyAssessmentProgressBySID(string applyAssessmentSID, ITRApplyAssessmentSource applyAssessmentSource);

        ProgressStateValue GetApplyAssessmentProgressStateBySID(string applyAssessmentSID);
    }
}

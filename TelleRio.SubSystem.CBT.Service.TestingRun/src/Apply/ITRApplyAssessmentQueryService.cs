/*
 * Declares queries about applied assessments for an owner and an assessment SID. They check
 * whether one exists, optionally limited to a using state or a progress state, and find the SID of
 * the first one in a given using state. The interface also loads an applied assessment by SID with
 * a caller-supplied testing source and reports the largest timing duration across its papers.
 */
namespace TelleRio.SubSystem.CBT.Service.TestingRun.Apply
{
    using static TelleRio.Biz.DataField.UsingState;
    using static TelleRio.Biz.DataField.ProgressState;
    using TelleRio.Infrastructure.DataType;
    using TelleRio.SubSystem.CBT.TestingRun.Apply;
    using TelleRio.SubSystem.CBT.TestingRun.Testing;

    public interface ITRApplyAssessmentQueryService
    {
        bool ExistsApplyAssessment(string owner, string assessmentSID);
        bool ExistsApplyAssessmentByUsingState(string owner, string assessmentSID, UsingStateValue usingState);
        bool ExistsApplyAssessmentByProgressState(string owner, string assessmentSID, ProgressStateValue progressState);

        TRApplyAssessment GetApplyAssessmentBySID(string applyAssessmentSID, ITRTestingSource testingSource);

        ///<summary>试卷集合中最大的试卷作答时间， 用户计算所有小时提交倒计时</summary>
        TimeValue GetApplyAssessmentTimingMaxDurationBySID(string applyAssessmentSID);

        ///<summary>
        /// 获得某个考生对某个评测的第一场评测标识
        ///</summary>
        string GetFirstApplyAssessmentSID(string owner, string assessmentSID, UsingStateValue usingState);
    }
}

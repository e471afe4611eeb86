/*
 * Tracks the progress of one apply assessment: its progress state and its begin, end and
 * last-submit times. The application reference is fixed at construction, while the state and the
 * times have public setters so the record can be updated in place.
 */
using System;
using static TelleRio.Biz.DataField.ProgressState;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    /// <summary>
    /// 评估申请的进度：状态、开始与结束时间、最后提交时间。
    /// </summary>
    public class TRApplyAssessmentProgress
    {
        public TRApplyAssessmentProgress(TRApplyAssessment applyAssessment, ProgressStateValue progressState,
            DateTime beginTime, DateTime endTime, DateTime lastSubmitTime)
        {
            ApplyAssessment = applyAssessment;
            ProgressState = progressState;
            BeginTime = beginTime;
            EndTime = endTime;
            LastSubmitTime = lastSubmitTime;
        }

        public TRApplyAssessment ApplyAssessment { get; protected set; }

        public ProgressStateValue ProgressState { get; set; }

        public DateTime BeginTime { get; set; }

        public DateTime EndTime { get; set; }

        public DateTime LastSubmitTime { get; set; }
    }
}

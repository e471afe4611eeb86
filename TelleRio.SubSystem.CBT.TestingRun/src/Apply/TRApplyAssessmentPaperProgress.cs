/*
 * Tracks how far one assessment paper has got within a test session: a progress state plus begin
 * and end times, where DATETIME_VALUE_NULL marks a time that is not set. ChangeProgressState moves
 * the state and stamps times from a caller-supplied ITRTimeSource, so the clock is chosen by the
 * caller and not read here. The four-argument constructor restores a saved progress exactly as
 * given, with no checks. ResetToInProgressing reopens an ended paper and keeps its original begin
 * time.
 */
using System;
using static TelleRio.Biz.DataField.ProgressState;
using TelleRio.SubSystem.CBT.TestingRun.Time;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply {
    /// <summary>
    /// 测试考核试卷进度（考核试卷在测试会话）
    /// </summary>
    public class TRApplyAssessmentPaperProgress {

        /// <summary>
        /// Sentinel for an unset time. DateTime is a value type and cannot be null, so callers
        /// compare against this value.
        /// </summary>
        public static readonly DateTime DATETIME_VALUE_NULL = DateTime.MinValue;

        #region 构造

        public TRApplyAssessmentPaperProgress(TRApplyAssessmentPaper applyAssessmentPaper) {
            this.ApplyAssessmentPaper = applyAssessmentPaper;
            this.ProgressState = ProgressStateValue.UnBegin;
            this.BeginTime = TRApplyAssessmentPaperProgress.DATETIME_VALUE_NULL;
            this.EndTime = TRApplyAssessmentPaperProgress.DATETIME_VALUE_NULL;
        }

        /// <summary>
        /// Restores stored values as they are, so a state and times that disagree, such as End with
        /// no begin time, are kept unchanged.
        /// </summary>
        public TRApplyAssessmentPaperProgress(TRApplyAssessmentPaper applyAssessmentPaper, ProgressStateValue progressState, DateTime beginTime, DateTime endTime) {
            this.ApplyAssessmentPaper = applyAssessmentPaper;
            this.ProgressState = progressState;
            this.BeginTime = beginTime;
            this.EndTime = endTime;
        }

        #endregion
        #region 属性

        public TRApplyAssessmentPaper ApplyAssessmentPaper { get; protected set; }

        /// <summary>
        /// 考核试卷进度
        /// </summary>
        public ProgressStateValue ProgressState { get; protected set; }

        /// <summary>
        /// 开考时间
        /// </summary>
        public DateTime BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// Only InProgressing and End count as begun, so UnBegin or any other enum value gives
        /// false.
        /// </summary>
        public bool IsBegun() {
            return this.ProgressState == ProgressStateValue.InProgressing || this.ProgressState == ProgressStateValue.End;
        }

        /// <summary>
        /// A null timeSource throws even for UnBegin, which never reads the clock. A state outside
        /// the three cases below leaves state and times unchanged.
        /// </summary>
        public void ChangeProgressState(ProgressStateValue progressState, ITRTimeSource timeSource) {
            if(timeSource == null) { throw new ArgumentNullException("timeSource"); }
            switch (progressState) {
                case ProgressStateValue.UnBegin:
                    this.ProgressState = progressState;
                    this.BeginTime = TRApplyAssessmentPaperProgress.DATETIME_VALUE_NULL;
                    this.EndTime = TRApplyAssessmentPaperProgress.DATETIME_VALUE_NULL;
                    break;

                // Starting again takes a fresh begin time and clears any earlier end time.
                case ProgressStateValue.InProgressing:
                    this.ProgressState = progressState;
                    this.BeginTime = timeSource.GetDateTimeNow();
                    this.EndTime = TRApplyAssessmentPaperProgress.DATETIME_VALUE_NULL;
                    break;

                // BeginTime is left alone, so ending straight from UnBegin leaves BeginTime at the
                // sentinel.
                case ProgressStateValue.End:
                    this.ProgressState = progressState;
                    this.EndTime = timeSource.GetDateTimeNow();
                    break;
            }
        }

        /// <summary>
        /// Needs no time source: the state goes back to InProgressing, the end time is cleared and
        /// BeginTime stays as it was.
        /// </summary>
        public void ResetToInProgressing() {
            this.ProgressState = ProgressStateValue.InProgressing;
            this.EndTime = DATETIME_VALUE_NULL;
        }

        #endregion

    }

}

/*
 * Flat record for one apply-assessment: the apply-assessment SID, the assessment SID and name, and
 * two timing values stored as floats. The two helper methods turn those floats into TimeSpan
 * values by reading them as milliseconds. Whatever fills the entry therefore has to supply
 * milliseconds for both the maximum duration and the remaining time. All properties can be set
 * freely.
 */
using System;
using TelleRio.SubSystem.CBT.TestingRun.Paper;

namespace TelleRio.SubSystem.CBT.TestingRun.CandidateAssessment
{
    /// <summary>
    /// 测试运行候选人应用评估统计入口；
    /// </summary>
    public class TestingRunCandidateApplyAssessmentStatEntry
    {
        #region · ApplyAssessmentSID ·

        /// <summary>
        /// 测试应用评估 **SID；
        /// </summary>
        private string                              _applyAssessmentSID;

        /// <summary>
        /// 测试应用评估 **SID；
        /// </summary>
        public string                               ApplyAssessmentSID 
        { 
            get { return _applyAssessmentSID; }
            set { _applyAssessmentSID = value; }
        }

        #endregion

        #region · AssessmentSID ·

        /// <summary>
        /// 评估 **SID；
        /// </summary>
        private string                              _assessmentSID;

        /// <summary>
        /// 评估 **SID；
        /// </summary>
        public string                               AssessmentSID
        {
            get { return _assessmentSID; }
            set { _assessmentSID = value; }
        }

        #endregion

        #region · AssessmentName ·

        /// <summary>
        /// 评估名称；
        /// </summary>
        private string                              _assessmentName;

        /// <summary>
        /// 评估名称；
        /// </summary>
        public string                               AssessmentName
        {
            get { return _assessmentName; }
            set { _assessmentName = value; }
        }

        #endregion

        #region · AssessmentTimingMaxDurationValue ·

        /// <summary>
        /// 评估定时“最大持续时间”属性值；
        /// </summary>
        private float                               _assessmentTimingMaxDurationValue;

        /// <summary>
        /// 评估定时“最大持续时间”属性值；
        /// </summary>
        public float                                AssessmentTimingMaxDurationValue
        {
            get { return _assessmentTimingMaxDurationValue; }
            set { _assessmentTimingMaxDurationValue = value; }
        }

        #endregion

        #region · AssessmentTimingRemainValue ·

        /// <summary>
        /// 评估定时“剩余时间”属性值；
        /// </summary>
        private float                               _assessmentTimingRemainValue;

        /// <summary>
        /// 评估定时“剩余时间”属性值；
        /// </summary>
        public float                                AssessmentTimingRemainValue
        {
            get { return _assessmentTimingRemainValue; }
            set { _assessmentTimingRemainValue = value; }
        }

        #endregion

        /// <summary>
        /// Leaves every field at its default: the two SIDs and the name are null, and both timing
        /// values are 0, which the helpers turn into TimeSpan.Zero.
        /// </summary>
        public TestingRunCandidateApplyAssessmentStatEntry()
            : base() 
        {
        }

        /// <summary>
        /// -
        /// </summary>
        /// <param name="applyAssessmentSID"></param>
        /// <param name="assessmentSID"></param>
        /// <param name="assessmentName"></param>
        /// <param name="assessmentTimingMaxDurationValue"></param>
        /// <param name="assessmentTimingRemainValue"></param>
        public TestingRunCandidateApplyAssessmentStatEntry( string applyAssessmentSID, string assessmentSID, string assessmentName, float assessmentTimingMaxDurationValue, float assessmentTimingRemainValue )
            : this() 
        {
            // Values are stored unchanged, so a remaining time above the maximum duration or below
            // zero is kept as it is.
            this.ApplyAssessmentSID = applyAssessmentSID;
            this.AssessmentSID = assessmentSID;
            this.AssessmentName = assessmentName;
            this.AssessmentTimingMaxDurationValue = assessmentTimingMaxDurationValue;
            this.AssessmentTimingRemainValue = assessmentTimingRemainValue;
        }

        #region · 辅助方法 ·

        /// <summary>
        /// Reads the float as milliseconds, so 5400000 becomes a TimeSpan of 1 hour 30 minutes. The
        /// float is widened to double first, so precision is that of float; whole numbers up to
        /// 16777216, such as 5400000, are still exact.
        /// </summary>
        public TimeSpan GetAssessmentTimingMaxDurationTimeSpan()
        {
            return TimeSpan.FromMilliseconds( this.AssessmentTimingMaxDurationValue );
        }

        /// <summary>
        /// Uses the same millisecond reading for the remaining time: 90000 gives 1 minute 30
        /// seconds, and a negative stored value gives a negative TimeSpan.
        /// </summary>
        public TimeSpan GetAssessmentTimingRemainTimeSpan()
        {
            return TimeSpan.FromMilliseconds( this.AssessmentTimingRemainValue );
        }

        #endregion
    }
}

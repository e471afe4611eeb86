/*
 * Carries a clock snapshot for an assessment: a begin time plus limit, elapsed and remaining
 * durations stored as float values. Each duration has a float property for direct access and a
 * Get/Set pair that converts to and from TimeValue through TimeValue.FromStandard and ToStandard,
 * so both views read and write the same field. The class does not derive the remaining value from
 * the limit and elapsed values, so callers must supply all three consistently.
 */
using System;
using System.Diagnostics;
using TelleRio.SubSystem.CBT.Model;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.TestingRun;
using TelleRio.SubSystem.CBT.TestingRun.Timeline;
using TelleRio.Infrastructure.DataType;
using TelleRio.Biz.Model;
using TelleRio.Biz.DataField;

namespace TelleRio.SubSystem.CBT.TestingRun.Apply
{
    public class TRApplyAssessmentClockParams
    {
        /// <summary>
        /// 记时起始时间。
        /// </summary>
        private DateTime timingBeginTime;

        /// <summary>
        /// 计时至时的限时时长，对应考试项目的最大限时时长。
        /// </summary>
        private float timingMaxDurationValue;

        /// <summary>
        /// 计时至时已累计时长。
        /// </summary>
        private float timingDurationValue;

        /// <summary>
        /// 计时至时剩余时长。
        /// </summary>
        private float timingRemainValue;

        /// <summary>
        /// Leaves the begin time at DateTime.MinValue and all three durations at zero.
        /// </summary>
        public TRApplyAssessmentClockParams()
        {
        }

        /// <summary>
        /// Takes the durations already in the float form that ToStandard produces, with no
        /// conversion or checking.
        /// </summary>
        public TRApplyAssessmentClockParams(
            DateTime timingBeginTime,
            float timingMaxDurationValue,
            float timingDurationValue,
            float timingRemainValue)
        {
            TimingBeginTime = timingBeginTime;
            TimingMaxDurationValue = timingMaxDurationValue;
            TimingDurationValue = timingDurationValue;
            TimingRemainValue = timingRemainValue;
        }

        /// <summary>
        /// Converts each TimeValue through the matching Set method. The asserts run only in debug
        /// builds; in other builds a null argument goes straight to ToStandard.
        /// </summary>
        public TRApplyAssessmentClockParams(
            DateTime timingBeginTime,
            TimeValue timingMaxDuration,
            TimeValue timingDuration,
            TimeValue timingRemain)
        {
            Debug.Assert(timingMaxDuration != null);
            Debug.Assert(timingDuration != null);
            Debug.Assert(timingRemain != null);

            TimingBeginTime = timingBeginTime;
            SetTimingMaxDuration(timingMaxDuration);
            SetTimingDuration(timingDuration);
            SetTimingRemain(timingRemain);
        }

        /// <summary>
        /// 记时起始时间
        /// </summary>
        public DateTime TimingBeginTime
        {
            get { return timingBeginTime; }
            set { timingBeginTime = value; }
        }

        /// <summary>
        /// 计时至时的限时时长对应的分钟数。
        /// </summary>
        public float TimingMaxDurationValue
        {
            get { return timingMaxDurationValue; }
            set { timingMaxDurationValue = value; }
        }

        /// <summary>
        /// 计时至时已累计的时长对应的分钟数。
        /// </summary>
        public float TimingDurationValue
        {
            get { return timingDurationValue; }
            set { timingDurationValue = value; }
        }

        /// <summary>
        /// 计时至时剩余的时长对应的分钟数。
        /// </summary>
        public float TimingRemainValue
        {
            get { return timingRemainValue; }
            set { timingRemainValue = value; }
        }

        /// <summary>
        /// 将计时至时的限时时长以TimeValue格式输出。
        /// </summary>
        /// <returns></returns>
        public TimeValue GetTimingMaxDuration()
        {
            // Reads the float field on every call, so any later write to TimingMaxDurationValue
            // shows up here.
            return TimeValue.FromStandard(TimingMaxDurationValue);
        }

        /// <summary>
        /// 将计时至时的限时时长以为TimeValue格式置入。
        /// </summary>
        public void SetTimingMaxDuration(TimeValue timingMaxDuration)
        {
            // Replaces only the limit field; setting the limit does not update TimingRemainValue,
            // which must be set separately.
            TimingMaxDurationValue = timingMaxDuration.ToStandard();
        }

        /// <summary>
        /// 将计时至时已累计的时长以为TimeValue格式输出。
        /// </summary>
        /// <returns></returns>
        public TimeValue GetTimingDuration()
        {
            return TimeValue.FromStandard(TimingDurationValue);
        }

        /// <summary>
        /// 将计时至时已累计的时长以为TimeValue格式置入。
        /// </summary>
        public void SetTimingDuration(TimeValue timingDuration)
        {
            // Like the other setters, changes only the elapsed field; set the remaining value as
            // well if the snapshot must stay consistent.
            TimingDurationValue = timingDuration.ToStandard();
        }

        /// <summary>
        /// 将计时至时剩余的时长以为TimeValue格式输出。
        /// </summary>
        /// <returns></returns>
        public TimeValue GetTimingRemain()
        {
            return TimeValue.FromStandard(TimingRemainValue);
        }

        /// <summary>
        /// 将计时至时剩余的时长以为TimeValue格式置入。
        /// </summary>
        public void SetTimingRemain(TimeValue timingRemain)
        {
            // Accepts the remaining value as given, even one that disagrees with limit minus
            // elapsed.
            TimingRemainValue = timingRemain.ToStandard();
        }
    }
}

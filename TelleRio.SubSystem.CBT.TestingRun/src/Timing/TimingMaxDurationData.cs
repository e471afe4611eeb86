/*
 * Holds a time limit for answering together with the time the attempt began. The limit is stored
 * as a float in TimeValue's standard form and is rebuilt as a TimeValue on request. A static
 * helper adds a limit to a start time to get the end time.
 */
using TelleRio.Infrastructure.DataType;
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Timing
{
    //限时作答数据类
    public class TimingMaxDurationData
    {
        public TimingMaxDurationData()
        {

        }
        public TimingMaxDurationData(float standardTimeValue, DateTime beginTime)
        {
            StandardTimeValue = standardTimeValue;
            BeginTime = beginTime;
        }
        /// <summary>
        /// Routes through SetTimeValue so a null limit is stored as zero.
        /// </summary>
        public TimingMaxDurationData(TimeValue timeValue, DateTime beginTime)
        {
            SetTimeValue(timeValue);
            BeginTime = beginTime;
        }

        //成员变量
        private float mStandardTimeValue;//标准时间值
        public float StandardTimeValue
        {
            get
            {
                return mStandardTimeValue;
            }
            set
            {
                mStandardTimeValue = value;
            }
        }

        private DateTime mBeginTime;//开始时间
        public DateTime BeginTime
        {
            get
            {
                return mBeginTime;
            }
            set
            {
                mBeginTime = value;
            }
        }

        public TimeValue GetTimeValue()
        {
            // Builds a new TimeValue from the stored float on every call.
            return TimeValue.FromStandard(StandardTimeValue);
        }
        public void SetTimeValue(TimeValue timeValue)
        {
            // A null limit is stored as TimeValue.Zero in standard form, so StandardTimeValue
            // always holds a number.
            if (timeValue == null)
            {
                StandardTimeValue = TimeValue.Zero.ToStandard();
            }
            else
            {
                StandardTimeValue = timeValue.ToStandard();
            }
        }

        //计算结束时间
        public static DateTime CalcEndTime(TimeValue timingMaxDuration, DateTime beginTime)
        {
            // Uses only its arguments, not instance state: for example, a begin time of 9:00 and a
            // limit whose TimeSpan is 90 minutes give 10:30.
            return beginTime + TimeValue.ToTimeSpan(timingMaxDuration);
        }
    }
}

/*
 * Converts between a standard time, a reference time and the span between them, with TimeValue
 * overloads that route through TimeSpan. For example, standard 09:00 and reference 09:30 give 30
 * minutes, GetStandardTime(30 minutes, 09:30) gives 09:00, and GetReferTime(09:00, 30 minutes)
 * gives 09:30.
 */
using System;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.TestingRun.Apply;

namespace TelleRio.SubSystem.CBT.TestingRun.Time
{
    public class TRStandardTime
    {
        public static TimeSpan GetTimeSpan(DateTime standardTime, DateTime referTime)
        {
            // Negative when referTime is earlier than standardTime.
            return referTime - standardTime;
        }

        public static TimeValue GetTimeSpanValue(DateTime standardTime, DateTime referTime)
        {
            TimeSpan timeSpan = GetTimeSpan(standardTime, referTime);
            return TimeValue.FromTimeSpan(timeSpan);
        }

        public static DateTime GetStandardTime(TimeSpan timeSpan, DateTime referTime)
        {
            // The inverse of GetTimeSpan: subtracts the span back from the reference time.
            return referTime - timeSpan;
        }

        public static DateTime GetStandardTime(TimeValue timeSpanValue, DateTime referTime)
        {
            return GetStandardTime(TimeValue.ToTimeSpan(timeSpanValue), referTime);
        }

        public static DateTime GetReferTime(DateTime standardTime, TimeSpan timeSpan)
        {
            return standardTime + timeSpan;
        }

        public static DateTime GetReferTime(DateTime standardTime, TimeValue timeSpanValue)
        {
            return GetReferTime(standardTime, TimeValue.ToTimeSpan(timeSpanValue));
        }
    }
}

/*
 * Formats a remaining time as text in minutes and seconds, without rolling minutes over into
 * hours.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Timing
{
    public class SYSJTRTimingTextFormatter : ITRTimingTextFormatter
    {
        public SYSJTRTimingTextFormatter():base() { }

        /// <summary>
        /// Whole minutes come from the truncated TotalMinutes, and seconds are padded to two
        /// digits, so 1 hour 5 minutes 7 seconds gives 65:07.
        /// </summary>
        public string FormatToTextFromTimeSpan( TimeSpan timeSpan )
        {
            // 剩余时间  60:06
            return string.Format( "剩余时间  {0}:{1:D2}"
                , (int)( timeSpan.TotalMinutes )
                , ( timeSpan.Seconds )
                );
        }

        public string FormatToTextFromTimeValue( TimeValue timeValue )
        {
            // A null or empty TimeValue gives an empty string rather than a zero time.
            if ( (timeValue == null) || (TimeValue.IsEmpty(timeValue) ) )
            {
                return string.Empty;
            }

            return FormatToTextFromTimeSpan( TimeValue.ToTimeSpan( timeValue ) );
        }
    }
}

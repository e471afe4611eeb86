/*
 * Formats durations as minutes:seconds text. The static methods do the work, and the instance
 * methods pass straight through to them so the formatter can be used through
 * ITRTimingTextFormatter.
 */
using TelleRio.Infrastructure.DataType;
using System;

namespace TelleRio.SubSystem.CBT.TestingRun.Timing
{
    public class STDTRTimingTextFormatter : ITRTimingTextFormatter
    {
        public STDTRTimingTextFormatter()
        {
        }

        #region Timing to Text Static Formatter

        #region Segment Split Static Formatter
        public static string FormatFromTimeSpan(TimeSpan timeSpan)
        {
            // Minutes are not wrapped into hours and are truncated toward zero. For 1 h 5 min 7 s,
            // TotalMinutes is about 65.12, which gives "65:07". Seconds are padded to two digits.
            return string.Format("{0}:{1:D2}", (int)timeSpan.TotalMinutes, timeSpan.Seconds);
        }

        public static string FormatFromTimeValue(TimeValue timeValue)
        {
            // A null or empty TimeValue gives an empty string rather than "0:00".
            if (timeValue == null || TimeValue.IsEmpty(timeValue)) return string.Empty;

            return FormatFromTimeSpan(TimeValue.ToTimeSpan(timeValue));
        }

        #endregion
        #endregion

        #region ITimingTextFormatter Members

        public string FormatToTextFromTimeSpan(TimeSpan timeSpan)
        {
            return FormatFromTimeSpan(timeSpan);
        }

        public string FormatToTextFromTimeValue(TimeValue timeValue)
        {
            return FormatFromTimeValue(timeValue);
        }
        #endregion
    }

}

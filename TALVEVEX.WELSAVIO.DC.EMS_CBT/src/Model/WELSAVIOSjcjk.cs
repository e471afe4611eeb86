/*
 * Static helpers that turn nullable or typed field values into fixed text for result-file output,
 * and substitute the shared empty constants when a value is missing.
 */
using System;
using TelleRio.Infrastructure.DataType;

namespace TALVEVEX.WELSAVIO.DC.EMS_CBT.Model
{
    public class WELSAVIOSjcjk
    {
        public static readonly string EmptySjpc = "0.0";
        public static readonly string EmptyTopicNo = string.Empty;
        public static readonly string EmptyDlcs = "0000";
        public static readonly string EmptyJssj = string.Empty;

        public static string FormatSjkch(string sjkch)
        {
            return sjkch == null ? string.Empty : sjkch;
        }

        public static string FormatSjpc(string sjpc)
        {
            return sjpc == null ? EmptySjpc : sjpc;
        }

        public static string FormatDlcs(int dlcs)
        {
            // Pads to four digits, so 7 becomes "0007"; a negative value keeps its sign, giving
            // "-0007".
            return dlcs.ToString("0000");
        }

        public static string FormatJssj(DateTime jssj)
        {
            return DateTimeValue.IsEmpty(jssj) ? string.Empty : jssj.ToString("yyyyMMddHHmm");
        }
    }
}

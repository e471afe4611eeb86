/*
 * Treats DateTime.MinValue as the empty date. A range built with no arguments starts and ends at
 * that empty value.
 */
using System;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 日期时间的空值约定：DateTime.MinValue 表示空（与数据库空值一致）
    /// </summary>
    public static class DateTimeValue
    {
        public static readonly DateTime Empty = DateTime.MinValue;

        public static bool IsEmpty(DateTime value)
        {
            return value == Empty;
        }
    }

    /// <summary>
    /// 日期时间范围
    /// </summary>
    [Serializable]
    public class DateTimeRange
    {
        /// <summary>
        /// Both ends are empty. Begin and End are stored as given, and nothing checks that End
        /// comes after Begin.
        /// </summary>
        public DateTimeRange() : this(DateTimeValue.Empty, DateTimeValue.Empty) { }

        public DateTimeRange(DateTime begin, DateTime end)
        {
            this.Begin = begin;
            this.End = end;
        }

        public DateTime Begin { get; set; }

        public DateTime End { get; set; }

        public static DateTimeRange Make(DateTime begin, DateTime end)
        {
            return new DateTimeRange(begin, end);
        }
    }
}

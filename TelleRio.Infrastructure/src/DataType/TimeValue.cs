/*
 * Durations stored as a float in one of four units, with milliseconds as the common scale for
 * conversion, comparison, arithmetic and storage. Each TimeValue is immutable. Conversions and
 * operators return new instances, either in the target unit or in milliseconds. An empty duration
 * is marked by NaN rather than null, so empty checks go through IsEmpty and IsEmptyValue.
 */
using System;

namespace TelleRio.Infrastructure.DataType
{
    /// <summary>
    /// 时间单位
    /// </summary>
    public enum TimeValueUnit
    {
        Millisecond,
        Second,
        Minute,
        Hour
    }

    /// <summary>
    /// 时长（数值 + 单位）。标准单位为毫秒；空值的数值为 NaN（与数据库空值 Single.NaN 一致）。
    /// </summary>
    [Serializable]
    public sealed class TimeValue
    {
        /// <summary>
        /// 空值对应的标准数值
        /// </summary>
        public const float EmptyValue = float.NaN;

        public TimeValue(float value, TimeValueUnit unit)
        {
            this.Value = value;
            this.Unit = unit;
        }

        public float Value { get; private set; }

        public TimeValueUnit Unit { get; private set; }

        public static TimeValue Empty
        {
            get { return new TimeValue(EmptyValue, TimeValueUnit.Millisecond); }
        }

        public static TimeValue Zero
        {
            get { return new TimeValue(0, TimeValueUnit.Millisecond); }
        }

        public static bool IsEmptyValue(float standardValue)
        {
            // NaN is not equal to itself, so comparing with EmptyValue using == is always false;
            // IsNaN is required.
            return float.IsNaN(standardValue);
        }

        public static bool IsEmpty(TimeValue timeValue)
        {
            return timeValue == null || IsEmptyValue(timeValue.Value);
        }

        public static bool IsZero(TimeValue timeValue)
        {
            // Empty or null durations are not zero, while 0 Minute and 0 Millisecond both count as
            // zero.
            return !IsEmpty(timeValue) && timeValue.ToStandard() == 0;
        }

        #region 单位换算

        private static float GetStandardFactor(TimeValueUnit unit)
        {
            switch (unit)
            {
                case TimeValueUnit.Second: return 1000f;
                case TimeValueUnit.Minute: return 60 * 1000f;
                case TimeValueUnit.Hour: return 60 * 60 * 1000f;
                // Millisecond takes this default branch, with factor 1.
                default: return 1f;
            }
        }

        /// <summary>
        /// 转换为标准单位（毫秒）的数值
        /// </summary>
        public float ToStandard()
        {
            // For example 90 Second gives 90 × 1000 = 90000; NaN stays NaN.
            return this.Value * GetStandardFactor(this.Unit);
        }

        public static TimeValue FromStandard(float standardValue)
        {
            return new TimeValue(standardValue, TimeValueUnit.Millisecond);
        }

        public static TimeValue MakeStandard(float standardValue)
        {
            return FromStandard(standardValue);
        }

        public TimeValue ConvertTo(TimeValueUnit unit)
        {
            // Goes through milliseconds: 90 Second converted to Minute is 90000 / 60000 = 1.5
            // Minute.
            return new TimeValue(ToStandard() / GetStandardFactor(unit), unit);
        }

        public TimeValue ToMinute()
        {
            return ConvertTo(TimeValueUnit.Minute);
        }

        public int ToIntegerValue()
        {
            // Rounds the value in its own unit, not in milliseconds; Math.Round rounds halves to
            // even, so 2.5 gives 2.
            return (int)Math.Round(this.Value);
        }

        public static TimeSpan ToTimeSpan(TimeValue timeValue)
        {
            // An empty value passes NaN, which TimeSpan.FromMilliseconds rejects with
            // ArgumentException.
            return TimeSpan.FromMilliseconds(timeValue.ToStandard());
        }

        public static TimeValue FromTimeSpan(TimeSpan timeSpan)
        {
            // Narrowed to float, so spans beyond about 16.7 million milliseconds lose millisecond
            // precision.
            return FromStandard((float)timeSpan.TotalMilliseconds);
        }

        #endregion

        public TimeValue Clone()
        {
            return new TimeValue(this.Value, this.Unit);
        }

        /// <summary>
        /// 数值与单位，如“90 Second”（用于消息文本）
        /// </summary>
        public override string ToString()
        {
            // The number is formatted in the current culture, so 1.5 may print as "1,5 Minute".
            return string.Format("{0} {1}", this.Value, this.Unit);
        }

        public static TimeValue Min(TimeValue timeValue1, TimeValue timeValue2)
        {
            // Any comparison with NaN is false, so when either value is empty, or both are equal,
            // the first argument is returned.
            return timeValue2 < timeValue1 ? timeValue2 : timeValue1;
        }

        #region 运算符（按标准数值计算，结果为标准单位）

        public static TimeValue operator +(TimeValue left, TimeValue right)
        {
            // 1 Minute + 30 Second gives 90000 Millisecond; an empty operand makes the result
            // empty (NaN).
            return FromStandard(left.ToStandard() + right.ToStandard());
        }

        public static TimeValue operator -(TimeValue left, TimeValue right)
        {
            return FromStandard(left.ToStandard() - right.ToStandard());
        }

        public static bool operator <(TimeValue left, TimeValue right)
        {
            return left.ToStandard() < right.ToStandard();
        }

        public static bool operator >(TimeValue left, TimeValue right)
        {
            return left.ToStandard() > right.ToStandard();
        }

        public static bool operator <=(TimeValue left, TimeValue right)
        {
            return left.ToStandard() <= right.ToStandard();
        }

        public static bool operator >=(TimeValue left, TimeValue right)
        {
            return left.ToStandard() >= right.ToStandard();
        }

        #endregion
    }
}

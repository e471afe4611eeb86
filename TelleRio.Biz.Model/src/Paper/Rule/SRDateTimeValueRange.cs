/*
 * Date-time value range with a minimum and a maximum, tagged with the DateTime range name through
 * the base constructor.
 */
using System;

namespace TelleRio.Biz.Model.Paper.Rule
{
    public class SRDateTimeValueRange : SRValueRange
    {
        DateTime minValue;
        DateTime maxValue;

        public DateTime MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public DateTime MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        /// <summary>
        /// Returns the minimum first and the maximum second, the same order in which the factory
        /// reads values[0] and values[1].
        /// </summary>
        public override object[] GetValues()
        {
            return new object[] { MinValue, MaxValue };
        }

        public SRDateTimeValueRange(DateTime minValue, DateTime maxValue)
            : base(SRValueRangeName.Names.DateTime)
        {
            this.MinValue = minValue;
            this.MaxValue = maxValue;
        }

        public SRDateTimeValueRange()
            :base(SRValueRangeName.Names.DateTime)
        { }

        public override string DisplayText
        {
            // The text says both ends are included, and each DateTime uses its default string
            // format.
            get { return string.Format("在 {0} - {1} 之间(包含{0}和{1})", this.MinValue, this.MaxValue); }
        }
    }
}

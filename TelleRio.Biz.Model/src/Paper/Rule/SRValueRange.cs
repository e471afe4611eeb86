/*
 * Base class for the value ranges of statistic rules. A subclass supplies its bound values through
 * GetValues and its own display text. The base serializes those values and hands range tests to a
 * pluggable ISRValueRangeCompute. SRNumericValueRange is the numeric case, with a float minimum
 * and maximum.
 */
using System;
using System.Text;
using TelleRio.Infrastructure.DataType;
namespace TelleRio.Biz.Model.Paper.Rule
{
    public abstract class SRValueRange : ISRValueRange, IStatisRuleSerialization
    {
        public abstract object[] GetValues();

        private SRValueRangeName valueRangeName;
        public SRValueRangeName ValueRangeName
        {
            get { return valueRangeName; }
            set { valueRangeName = value; }
        }

        private ISRValueRangeCompute valueRangeCompute;
        public ISRValueRangeCompute ValueRangeCompute
        {
            get { return valueRangeCompute; }
            set { valueRangeCompute = value; }
        }

        /// <summary>
        /// The base never assigns ValueRangeCompute, so a caller must set it before InRange is
        /// used.
        /// </summary>
        public virtual bool InRange(ISRFormulaValue formulaValue)
        {
            return ValueRangeCompute.InRange(formulaValue, this, GetValues());
        }
        public abstract string DisplayText
        {
            get;
        }

        protected SRValueRange()
        {
        }

        /// <summary>
        /// The name comes from SRValueRangeName's shared map, so ranges of the same kind share one
        /// name object. A kind missing from the map gives null.
        /// </summary>
        protected SRValueRange(SRValueRangeName.Names name)
            : this()
        {
            ValueRangeName = SRValueRangeName.GetSRValueRangeName(name);
        }

        #region IStatisRuleSerialization 成员

        /// <summary>
        /// Null values are skipped, and the other values are escaped with SecurityElement.Escape.
        /// Example: min 1, max 5 gives
        /// &lt;Name&gt;1&lt;/Name&gt;&lt;Values&gt;&lt;Value&gt;1&lt;/Value&gt;&lt;Value&gt;5&lt;/Value&gt;&lt;/Values&gt;.
        /// ValueRangeName must not be null.
        /// </summary>
        public virtual string Serialize()
        {
            string xml = "<Name>{0}</Name><Values>{1}</Values>";

            StringBuilder sb = new StringBuilder();

            object[] range = GetValues();
            foreach (object value in range)
            {
                if (value != null)
                {
                    sb.Append(String.Format("<Value>{0}</Value>", System.Security.SecurityElement.Escape(value.ToString())));
                }
            }
            return string.Format(xml, (int)this.ValueRangeName.Name, sb.ToString());
        }

        public virtual void Deserialize(string content)
        {

        }
        #endregion
    }

    public class SRNumericValueRange : SRValueRange
    {
        private float minValue;
        public float MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }
        private float maxValue;
        public float MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public override object[] GetValues()
        {
            return new object[] { MinValue, MaxValue };
        }

        public override string DisplayText
        {
            get
            {
                // The text states that both ends are included. The actual test is done by
                // ValueRangeCompute, not here.
                return string.Format("在 {0} - {1} 之间(包含{0}和{1})", this.MinValue, this.MaxValue);
            }
        }

        public SRNumericValueRange(float minValue, float maxValue)
            : base(SRValueRangeName.Names.Number)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }
        /// <summary>
        /// Both bounds stay at 0 until they are set.
        /// </summary>
        public SRNumericValueRange():base(SRValueRangeName.Names.Number)
        {

        }
	}
}

/*
 * Tests whether the first value's text, normalised by a StringSpecAttrValueFormatter, contains the
 * second value's normalised text as an ordinal substring. Both sides go through the same
 * formatter, so they are compared in the same form.
 */
using TelleRio.Support.Specification.Formatter.Extends;

namespace TelleRio.Support.Specification.Operator.Match.Extends {
	public class StringContainMatchOperator : ContainMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(StringContainMatchOperator).FullName); } }
		public StringContainMatchOperator() {
			AttrValueFormatter = new StringSpecAttrValueFormatter();
		}

		public StringSpecAttrValueFormatter AttrValueFormatter { get; protected set; }
		public override bool Contain(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) {
			System.Diagnostics.Debug.Assert(value1 != null);
			System.Diagnostics.Debug.Assert(value2 != null);
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value1, typeof(string)));
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value2, typeof(string)));
			// An empty formatted second value always matches, since every string contains the
			// empty string.
			return ((string)AttrValueFormatter.Format(value1)).Contains((string)AttrValueFormatter.Format(value2));
		}

		public override Formatter.SpecAttrValueFormatterBase GetAttrValueFormatter() { return AttrValueFormatter; }
	}
}

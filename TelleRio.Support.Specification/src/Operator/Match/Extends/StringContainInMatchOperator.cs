/*
 * Checks whether the normalised first value contains any entry from the second value's list. The
 * second value is split on InMatchOperator.SplitChar and blank pieces are skipped. Each remaining
 * piece is formatted the same way before an ordinal substring test, and the first hit returns
 * true.
 */
using System.Linq;
using TelleRio.Support.Specification.Formatter.Extends;

namespace TelleRio.Support.Specification.Operator.Match.Extends {
	public class StringContainInMatchOperator : InMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(StringContainInMatchOperator).FullName); } }
		public StringContainInMatchOperator() {
			AttrValueFormatter = new StringSpecAttrValueFormatter();
		}

		public StringSpecAttrValueFormatter AttrValueFormatter { get; protected set; }

		public override bool In(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) {
			System.Diagnostics.Debug.Assert(value1 != null);
			System.Diagnostics.Debug.Assert(value2 != null);
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value1, typeof(string)));
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value2, typeof(string)));
			// If the calculated value is not a string, the as cast gives null and the Split call
			// below throws.
			var srcStr = value2.GetCalcValue() as string;
			var valueList = srcStr.Split(InMatchOperator.SplitChar).ToList();
			var str1 = (string)this.AttrValueFormatter.Format(value1);
			foreach (string split in valueList) {
				if (string.IsNullOrWhiteSpace(split)) { continue; }
				if (str1.Contains(AttrValueFormatter.Format(split))) { return true; }
			}
			// When every piece is blank, or none is found, the result is false.
			return false;
		}

		public override Formatter.SpecAttrValueFormatterBase GetAttrValueFormatter() { return this.AttrValueFormatter; }
	}
}

/*
 * Tests whether every entry of the first value's list also appears in the second's. Both values
 * are split on commas and normalised by a StringListSpecAttrValueFormatter before ContainList
 * compares them. For example, "B, a" against "a,b,c" gives ["b","a"] and ["a","b","c"], so the
 * result is true.
 */
using TelleRio.Support.Specification.Formatter.Extends;

namespace TelleRio.Support.Specification.Operator.Match.Extends {
	public class StringListEqualSubSetMatchOperator : ContainMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(StringListEqualSubSetMatchOperator).FullName); } }
		public StringListEqualSubSetMatchOperator() {
			AttrValueFormatter = new StringListSpecAttrValueFormatter();
		}

		public StringListSpecAttrValueFormatter AttrValueFormatter { get; protected set; }
		protected bool ContainList(System.Collections.Generic.List<string> collSub, System.Collections.Generic.List<string> collFull) {
			// A longer first list cannot fit inside a shorter one, so this returns false early.
			// Duplicates still count here, so ["a","a"] against ["a"] fails.
			if (collFull.Count < collSub.Count) { return false; }
			foreach (var sub in collSub) {
				if (!collFull.Contains(sub)) { return false; }
			}
			return true;
		}
		public override bool Contain(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) {
			System.Diagnostics.Debug.Assert(value1 != null);
			System.Diagnostics.Debug.Assert(value2 != null);
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value1, typeof(string)));
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value2, typeof(string)));
			var stringList1 = (System.Collections.Generic.List<string>)AttrValueFormatter.Format(value1);
			var stringList2 = (System.Collections.Generic.List<string>)AttrValueFormatter.Format(value2);
			return this.ContainList(stringList1, stringList2);
		}

		public override Formatter.SpecAttrValueFormatterBase GetAttrValueFormatter() { return AttrValueFormatter; }
	}
}

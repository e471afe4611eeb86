/*
 * Tests whether the first value's list holds every entry of the second value's list. Both are
 * first split on commas and normalised by a StringListSpecAttrValueFormatter. For example, "a, B,
 * c" against "b,a" gives ["a","b","c"] and ["b","a"], so the result is true.
 */
using TelleRio.Support.Specification.Formatter.Extends;

namespace TelleRio.Support.Specification.Operator.Match.Extends {
	public class StringListContainMatchOperator : ContainMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(StringListContainMatchOperator).FullName); } }
		public StringListContainMatchOperator() {
			AttrValueFormatter = new StringListSpecAttrValueFormatter();
		}

		public StringListSpecAttrValueFormatter AttrValueFormatter { get; protected set; }
		protected bool ContainList(System.Collections.Generic.List<string> collSub, System.Collections.Generic.List<string> collFull) {
			// Here collSub is the first value's list and collFull is the second's. A first list
			// shorter than the second cannot hold all its entries, so this returns false early.
			if (collSub.Count < collFull.Count) { return false; }
			foreach (var sub in collFull) {
				if (!collSub.Contains(sub)) { return false; }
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

/*
 * Decides equality of two string lists by position: the lengths must match and each pair of
 * entries must be equal. No normaliser runs, so "a,b" and "b,a" as lists differ.
 */
namespace TelleRio.Support.Specification.Operator.Match.Extends {
	public class StringListOrderEqualMatchOperator : EqualMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(StringListOrderEqualMatchOperator).FullName); } }
		public StringListOrderEqualMatchOperator() {
		}
		public override bool Equal(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) {
			System.Diagnostics.Debug.Assert(value1 != null);
			System.Diagnostics.Debug.Assert(value2 != null);
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value1, typeof(System.Collections.Generic.List<string>)));
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value2, typeof(System.Collections.Generic.List<string>)));
			var stringList1 = (System.Collections.Generic.List<string>)value1.GetCalcValue();
			var stringList2 = (System.Collections.Generic.List<string>)value2.GetCalcValue();
			// Checking the counts first stops the loop from indexing past the end of the shorter
			// list.
			if (stringList1.Count != stringList2.Count) { return false; }
			for(int idx = 0; idx < stringList1.Count; idx++) {
				// string.Equals is ordinal and case-sensitive here, so "A" and "a" count as
				// different.
				if (!string.Equals(stringList1[idx], stringList2[idx])) { return false; }
			}
			return true;
		}

		/// <summary>
		/// No formatter is defined for this operator, so callers must not ask it for one.
		/// </summary>
		public override Formatter.SpecAttrValueFormatterBase GetAttrValueFormatter() { throw new System.NotSupportedException(); }
	}
}

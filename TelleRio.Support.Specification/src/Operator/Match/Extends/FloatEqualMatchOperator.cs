/*
 * Compares two float attribute values exactly, with no tolerance and no formatter. Asking this
 * operator for a formatter throws NotSupportedException.
 */
namespace TelleRio.Support.Specification.Operator.Match.Extends {
	public class FloatEqualMatchOperator : EqualMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(FloatEqualMatchOperator).FullName); } }
		public FloatEqualMatchOperator() {
		}
		public override bool Equal(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) {
			System.Diagnostics.Debug.Assert(value1 != null);
			System.Diagnostics.Debug.Assert(value2 != null);
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value1, typeof(float)));
			System.Diagnostics.Debug.Assert(this.TryCalcValueType(value2, typeof(float)));
			// The casts unbox, so a value boxed as anything but float throws InvalidCastException.
			// NaN never equals itself.
			return (float)value1.GetCalcValue() == (float)value2.GetCalcValue();
		}

		public override Formatter.SpecAttrValueFormatterBase GetAttrValueFormatter() { throw new System.NotSupportedException(); }
	}
}

/*
 * Ignore returns true for any pair of values without reading either of them. The string formatter
 * is only handed out through GetAttrValueFormatter.
 */
namespace TelleRio.Support.Specification.Operator.Match.Extends {
	using TelleRio.Support.Specification.Formatter.Extends;

	public class RightIgnoreMatchOperator : IgnoreMatchOperator {
		public static OperatorFamily Family { get { return OperatorFamily.Familys.GetByTypeFullName(typeof(RightIgnoreMatchOperator).FullName); } }
		public RightIgnoreMatchOperator() {
			AttrValueFormatter = new StringSpecAttrValueFormatter();
		}

		public StringSpecAttrValueFormatter AttrValueFormatter { get; protected set; }

		/// <summary>
		/// Neither argument is touched, so null values do not throw here.
		/// </summary>
		public override bool Ignore(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) { return true; }

		public override Formatter.SpecAttrValueFormatterBase GetAttrValueFormatter() { return AttrValueFormatter; }
	}
}

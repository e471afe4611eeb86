/*
 * Returns the calculated value unchanged, with no parsing or rounding.
 */
using TelleRio.Support.Specification.Define;

namespace TelleRio.Support.Specification.Formatter.Extends {
	public class FloatSpecAttrValueFormatter : SpecAttrValueFormatterBase {
		public FloatSpecAttrValueFormatter() { }
		public override object Format(ISpecAttrValue attrValue) { return attrValue.GetCalcValue(); }
	}
}

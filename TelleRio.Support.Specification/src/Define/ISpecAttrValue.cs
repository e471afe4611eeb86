/*
 * The single value that operators and formatters read; StringListSpecAttrValueFormatter treats a
 * null result as empty text.
 */
namespace TelleRio.Support.Specification.Define {
	public interface ISpecAttrValue {
		object GetCalcValue();
	}
}

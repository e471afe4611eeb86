/*
 * Looks up the value that a set holds for a given attribute.
 */
namespace TelleRio.Support.Specification.Define {
	public interface ISpecAttrValueSet {
		ISpecAttrValue GetSpecAttrValue(ISpecAttr specAttr);
	}
}

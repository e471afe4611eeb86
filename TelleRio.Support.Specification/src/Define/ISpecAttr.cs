/*
 * Exposes an attribute by its SID and its name.
 */
namespace TelleRio.Support.Specification.Define {
	public interface ISpecAttr {
		string GetSpecAttrSID();
		string GetSpecAttrName();
	}
}

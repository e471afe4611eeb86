/*
 * Turns the general Match call into a Contain call, so each subclass only defines what "contains"
 * means for its values.
 */
namespace TelleRio.Support.Specification.Operator.Match {
	public abstract class ContainMatchOperator : MatchOperatorBase {
		public ContainMatchOperator() { }
		public override bool Match(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2) { return this.Contain(value1, value2); }
		public abstract bool Contain(Define.ISpecAttrValue value1, Define.ISpecAttrValue value2);
	}
}

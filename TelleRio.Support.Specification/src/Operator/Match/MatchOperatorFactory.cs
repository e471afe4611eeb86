/*
 * Creates a match operator by reflection from a family's assembly and type names and casts it to
 * MatchOperatorBase. The factory class itself cannot be instantiated.
 */
namespace TelleRio.Support.Specification.Operator.Match {
	public sealed class MatchOperatorFactory {
		public static MatchOperatorBase MakeOperator(OperatorFamily operatorFamily) {
			return Functions.InstanceHelper.Create<MatchOperatorBase>(operatorFamily.TypeAssemblyName, operatorFamily.TypeFullName);
		}
		private MatchOperatorFactory() { }
	}
}

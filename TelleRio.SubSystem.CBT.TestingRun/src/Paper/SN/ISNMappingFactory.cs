/*
 * Declares a factory that builds an SNMappingList for a TRPaper.
 */
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.SN
{
	public interface ISNMappingFactory
	{
		SNMappingList MakeSNMappings(TRPaper paper);
	}
}

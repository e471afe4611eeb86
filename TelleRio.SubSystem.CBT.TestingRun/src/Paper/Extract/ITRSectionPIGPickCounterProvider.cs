/*
 * Declares a provider that returns the TRSectionPIGPickCounter for a section struct SID.
 */
namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
	public interface ITRSectionPIGPickCounterProvider
	{
		TRSectionPIGPickCounter GetSectionPIGPickCounter(string sectionStructSID);
	}
}

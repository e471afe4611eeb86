/*
 * Declares how a TRSectionPIGPickBase is obtained for a section from a pick counter, a range of
 * partition item groups and the section struct SID. One form takes an explicit
 * TRSectionPIGPickMode, while the WithDefault form leaves the mode out.
 */
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Infrastructure.DataType;

namespace TelleRio.SubSystem.CBT.TestingRun.Paper.Extract
{
	public interface ITRSectionPIGPickProvider
	{
		TRSectionPIGPickBase GetSectionPIGPick(TRSectionPIGPickMode sectionPIGPickMode, TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID);
		TRSectionPIGPickBase GetSectionPIGPickWithDefault(TRSectionPIGPickCounter pigPickCounter, IPartitionItemGroupCollection pigRange, string sectionStructSID);
	}
}

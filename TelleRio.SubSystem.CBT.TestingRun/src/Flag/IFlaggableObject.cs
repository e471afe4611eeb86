/*
 * Declares an object identified by an ItemElementPath whose FlagStateValue can be read and
 * written.
 */
using TelleRio.Biz.Model.Item.Element;
using static TelleRio.Biz.Model.Paper.Flag.FlagState;

namespace TelleRio.SubSystem.CBT.TestingRun.Flag
{
	public interface IFlaggableObject
	{
		ItemElementPath GetItemElementPath();

		FlagStateValue GetFlagState();
		void SetFlagState(FlagStateValue flagState);
	}
}

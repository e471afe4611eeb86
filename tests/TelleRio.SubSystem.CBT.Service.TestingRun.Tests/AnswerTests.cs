using System.Linq;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp;
using Xunit;

namespace TRServiceTests
{
    public class AnswerTests
    {
        [Fact]
        public void PageFlagsAreRecordedUpdatedAndReadBack()
        {
            using (var store = new Store())
            {
                var service = new CBTTRAAPPageFlagServiceImp(store.Factory);
                service.SavePageFlagEntries("AAP1", new PageFlagEntryList { new PageFlagEntry("P1", "I1", "", "", FlagState.FlagStateValue.Flagging, "") });
                service.SavePageFlagEntries("AAP1", new PageFlagEntryList { new PageFlagEntry("P1", "I1", "", "", FlagState.FlagStateValue.UnFlagging, "") });

                var entries = service.GetPageFlagEntries("AAP1");

                Assert.Equal(FlagState.FlagStateValue.UnFlagging, entries.Cast<PageFlagEntry>().Single().State);
            }
        }
    }
}

/*
 * Checks two testing-run answer services against the Store fixture's DAO factory. Page flags saved
 * twice for the same page and item keep only the latest state. A page response added to the reply
 * backup is the one the backup returns as the latest for that page.
 */
using System;
using System.Linq;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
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
                // The second save for page P1, item I1 must replace the first rather than add a
                // second entry; Single fails if both remain.
                service.SavePageFlagEntries("AAP1", new PageFlagEntryList { new PageFlagEntry("P1", "I1", "", "", FlagState.FlagStateValue.Flagging, "") });
                service.SavePageFlagEntries("AAP1", new PageFlagEntryList { new PageFlagEntry("P1", "I1", "", "", FlagState.FlagStateValue.UnFlagging, "") });

                var entries = service.GetPageFlagEntries("AAP1");

                Assert.Equal(FlagState.FlagStateValue.UnFlagging, entries.Cast<PageFlagEntry>().Single().State);
            }
        }

        /// <summary>
        /// A response backed up for a page is its final one, so the backup's latest response finds it.
        /// </summary>
        [Fact]
        public void BackedUpPageResponseIsTheLatest()
        {
            using (var store = new Store())
            {
                // The attempt-paper page row for AAP1 and P1 is inserted first, ahead of the
                // response backed up against that pair.
                store.Factory.GetCBTTRAAPPageDAO().InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "P1", 1, 0f, null));
                var service = new CBTTRReplyBackupService(store.Factory);
                service.AddPageResponse("AAP1", PageResponse.MakeWithStatUsage("R1", "P1", 3f, DateTime.Now, "submit"));

                Assert.Equal("R1", service.LoadLatestPageResponse("AAP1", "P1").SID);
            }
        }
    }
}

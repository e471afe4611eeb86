/*
 * Converts between testing-open database rows and NCRECBTTestingOpen model objects, in both
 * directions. Going from row to model, the TEST_ROOM column is resolved to a room object through
 * the supplied room source. Going back, the room and testing are flattened to the values returned
 * by GetTestingRoomSID and GetTestingSID. The list method calls the single-row method once per
 * row.
 */
using System.Collections.Generic;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using TelleRio.SubSystem.CBT.Model.Testing;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Adaption
{
    public static class NCRECBTTestingOpenFactory
    {
        public static NCRECBTTestingOpen MakeTestingOpenFromEntity(WELSAVIO_CBT_TESTING_OPEN entity_TestingOpen, ICBTTestingRoomSource testingRoomSource)
        {
            // Debug.Assert only checks in debug builds; in a release build a null source throws at
            // the room lookup, and only when the entity is not null.
            System.Diagnostics.Debug.Assert(testingRoomSource != null);

            if (entity_TestingOpen == null)
            {
                return null;
            }

            // The `as` cast yields null, rather than throwing, when the lookup returns null or an
            // object that is not an NCRECBTTestingRoom.
            return new NCRECBTTestingOpen(entity_TestingOpen.SID, entity_TestingOpen.NAME, entity_TestingOpen.BATCH, entity_TestingOpen.BEGIN_TIME, entity_TestingOpen.END_TIME, testingRoomSource.GetCBTTestingRoomBySID(entity_TestingOpen.TEST_ROOM) as NCRECBTTestingRoom);
        }

        public static NCRECBTTestingOpenList MakeTestingOpensFromEntities(IEnumerable<WELSAVIO_CBT_TESTING_OPEN> entity_TestingOpens, ICBTTestingRoomSource testingRoomSource)
        {
            System.Diagnostics.Debug.Assert(testingRoomSource != null);

            NCRECBTTestingOpenList testingOpens = new NCRECBTTestingOpenList();

            // A null entry produces a null item in the list, and input order is kept; a null
            // sequence throws here.
            foreach (WELSAVIO_CBT_TESTING_OPEN entity_TestingOpen in entity_TestingOpens)
            {
                testingOpens.Add(MakeTestingOpenFromEntity(entity_TestingOpen, testingRoomSource));
            }

            return testingOpens;
        }

        public static WELSAVIO_CBT_TESTING_OPEN MakeEntityFromTestingOpen(NCRECBTTestingOpen testingOpen)
        {
            if (testingOpen == null)
            {
                return null;
            }

            return new WELSAVIO_CBT_TESTING_OPEN(testingOpen.SID, testingOpen.Name, testingOpen.Batch, testingOpen.BeginTime, testingOpen.EndTime, testingOpen.GetTestingRoomSID(), testingOpen.GetTestingSID());
        }
    }
}

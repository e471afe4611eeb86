/*
 * Exercises the WELSAVIO CBT data-access objects against a throwaway SQLite store. Each fact but
 * the last opens a Store, inserts rows through DAOs taken from its factory, and checks what the
 * load, count, update and delete calls return. The first fact links an assessment, a centre and a
 * room to testing SID "T1", then checks that clearing by the testing's code removes all four. The
 * last fact needs no store and checks the entity made from a model centre. Each store is disposed
 * at the end of its using block, so no fact sees another fact's rows.
 */
using System;
using System.Linq;
using TALVEVEX.WELSAVIO.CBT.DAL.Adaption;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Testing;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Tests
{
    public class SetUpTests
    {
        [Fact]
        public void SetUpRecordsAreStoredAndClearedByTestingCode()
        {
            using (Store store = new Store())
            {
                var f = store.Factory;
                // The testing gets SID "T1" and code "202603". The lookups below use the code for
                // the testing itself and the SID for its children.
                f.GetCBTTestingDAO().InsertTesting(new WELSAVIO_CBT_TESTING("T1", "E1", DateTime.Now, "2026年3月", "202603"));
                f.GetCBTTestingAssessmentDAO().InsertTestingAssessment(new WELSAVIO_CBT_TESTING_ASSESSMENT { SID = "A1", NAME = "一级", CODE = "14", GRADE = 1, TESTING = "T1", BEGIN_TIME = DateTime.Now, END_TIME = DateTime.Now });
                f.GetCBTTestingCenterDAO().InsertTestingCenter(new WELSAVIO_CBT_TESTING_CENTER("C1", "110001", "考点一", "T1"));
                f.GetCBTTestingRoomDAO().InsertTestingRoom(new WELSAVIO_CBT_TESTING_ROOM("R1", "考场一", "1", "C1", "T1"));

                Assert.Equal("T1", f.GetCBTTestingDAO().LoadTestingByCode("202603").SID);
                Assert.Equal("14", f.GetCBTTestingAssessmentDAO().LoadTestingAssessmentBySID("A1").CODE);
                Assert.Equal("110001", f.GetCBTTestingCenterDAO().LoadTestingCentersByTesting("T1").Single().CODE);
                // The room query needs both the testing SID and the centre SID. The room was
                // inserted with centre "C1" and testing "T1", so exactly one row matches.
                Assert.Equal("C1", f.GetCBTTestingRoomDAO().LoadTestingRoomsByTestingCenter("T1", "C1").Single().TESTING_CENTER);

                // Clearing takes the testing code, but the checks below look up by SID "T1". So
                // the clearing has to reach every child table keyed by that testing SID.
                f.GetCBTTestingDAO().ClearAllDataByTestingCode("202603");

                // Once the row is gone, a single-row load returns null and does not throw. The
                // list loads below return empty lists, not null.
                Assert.Null(f.GetCBTTestingDAO().LoadTestingBySID("T1"));
                Assert.Empty(f.GetCBTTestingAssessmentDAO().LoadTestingAssessmentsByTesting("T1"));
                Assert.Empty(f.GetCBTTestingCenterDAO().LoadTestingCentersByTesting("T1"));
                Assert.Empty(f.GetCBTTestingRoomDAO().LoadTestingRoomsByTesting("T1"));
            }
        }

        [Fact]
        public void RunResourcesAreStoredWithAndWithoutContent()
        {
            using (Store store = new Store())
            {
                var dao = store.Factory.GetCBTTestingRunResourceDAO();
                // The resource is stored with a three-byte content, so the two load styles below
                // can be told apart.
                dao.InsertTestingRunResource(new WELSAVIO_CBT_TESTING_RUN_RESOURCE("S1", "T1", "a.zip", 2, new byte[] { 1, 2, 3 }));

                Assert.Equal(new byte[] { 1, 2, 3 }, dao.LoadTestingRunResourceBySid("S1").CONTENT);
                // The no-content load still returns the row, but with CONTENT null, even though
                // three bytes were stored.
                Assert.Null(dao.LoadTestingRunResourcesNoContentByTesting("T1").Single().CONTENT);
                Assert.Equal(1, dao.LoadTestingRunResourceCountByTesting("T1"));
                // Delete returns the number of rows it removed: here one, the resource inserted
                // above.
                Assert.Equal(1, dao.DeleteTestingRunResourcesByTesting("T1"));
            }
        }

        [Fact]
        public void PapersAreLoadedByTheirAssessment()
        {
            using (Store store = new Store())
            {
                var f = store.Factory;
                f.GetCBTPaperDAO().InsertTestingPaper(new WELSAVIO_CBT_TESTING_PAPER("P1", "T1", "试卷", "01", DateTime.Today, DateTime.Today.AddDays(1), "P1.dat", 1, new byte[] { 9 }));
                // P2 has null data and is never linked to an assessment, so it is the only paper
                // the unlinked-paper query can return.
                f.GetCBTPaperDAO().InsertTestingPaper(new WELSAVIO_CBT_TESTING_PAPER("P2", "T1", "试卷二", "02", DateTime.Today, DateTime.Today, "P2.dat", 1, null));
                f.GetCBTTestingAssessmentPaperDAO().InsertTestingAssessmentPaper(new WELSAVIO_CBT_TESTING_ASSESSMENT_PAPER("T1", "A1", "P1"));

                // Only P1 is linked to A1 by the assessment-paper row, so Single succeeds. Its end
                // time is today plus one day, as inserted.
                Assert.Equal(DateTime.Today.AddDays(1), f.GetCBTPaperDAO().LoadTestingPapersByAssessmentSID("T1", "A1").Single().EFFECTIVE_END_TIME);
                Assert.Equal("P2", f.GetCBTPaperDAO().LoadPapersNoRelationAssessment("T1").Single().SID);
                // Loading one paper by SID returns its data content, the single byte 9.
                Assert.Equal(new byte[] { 9 }, f.GetCBTPaperDAO().LoadTestingPaperBySID("T1", "P1").DATA_CONTENT);
            }
        }

        [Fact]
        public void ManagerAccountIsStoredAndUpdated()
        {
            using (Store store = new Store())
            {
                var dao = store.Factory.GetCBTManagerDAO();
                dao.InsertManager(new WELSAVIO_CBT_MANAGER("M1", "admin", "p1", "管理员", 1, "01"));
                // Update methods return the number of affected rows. An existing SID gives 1; an
                // unknown SID gives 0 and does not throw.
                Assert.Equal(1, dao.UpdateManagerPasswordBySID("M1", "p2"));
                Assert.Equal(0, dao.UpdateManagerNameBySID("none", "x"));

                WELSAVIO_CBT_MANAGER manager = dao.LoadManagerByUsername("admin");
                Assert.Equal("p2", manager.PASSWORD);
                // An unknown SID returns null rather than throwing.
                Assert.Null(dao.LoadManagerBySID("none"));
            }
        }

        [Fact]
        public void PublishAndRecycleLogsAreLoadedByTesting()
        {
            using (Store store = new Store())
            {
                var f = store.Factory;
                f.GetCBTTestingPublishLogEntryDAO().InsertTestingPublishLogEntry(new WELSAVIO_CBT_TESTING_PUBLISH_LOG_ENTRY { SID = "P1", TESTING = "T1", CREATE_TIME = DateTime.Now, NAME = "pkg", HASHCODE = "h1", REPORT = "ok" });
                f.GetCBTTestingRecycleLogEntryDAO().InsertTestingRecycleLogEntry(new WELSAVIO_CBT_TESTING_RECYCLE_LOG_ENTRY("L1", "T1", DateTime.Now, "data", "h2", "ok"));

                Assert.Equal("h1", f.GetCBTTestingPublishLogEntryDAO().LoadTestingPublishLogEntriesByTesting("T1").Single().HASHCODE);
                Assert.Equal("data", f.GetCBTTestingRecycleLogEntryDAO().LoadTestingRecycleLogEntriesByTesting("T1").Single().DATA_NAME);
                // A testing with no recycle entries gives an empty list, not null.
                Assert.Empty(f.GetCBTTestingRecycleLogEntryDAO().LoadTestingRecycleLogEntriesByTesting("T2"));
            }
        }

        [Fact]
        public void CentreKeepsCodeAndNameThroughTheFactory()
        {
            NCRECBTTesting testing = new NCRECBTTesting("T1", "考试", "202603", DateTime.Now, null);
            NCRECBTTestingCenter centre = new NCRECBTTestingCenter("C1", "考点一", "110001", testing);

            // The factory copies the centre's code and name, and fills TESTING with the SID of the
            // testing the centre belongs to.
            WELSAVIO_CBT_TESTING_CENTER entity = NCRECBTTestingCenterFactory.MakeEntityFromTestingCenter(centre);

            Assert.Equal("110001", entity.CODE);
            Assert.Equal("考点一", entity.NAME);
            Assert.Equal("T1", entity.TESTING);
        }
    }
}

/*
 * Tests the test-taking data layer against a store opened per test and disposed afterwards. Every
 * test starts by importing candidate registration rows for testing "T1", with the single
 * assessment coded "14". The import derives centres, rooms, batches and arrangements from those
 * rows. Tests then add session, assessment and marking rows by raw SQL, and check the DAO counts,
 * statistics, state traces and deletion queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TALVEVEX.WELSAVIO.CBT.DAL.Entity;
using TALVEVEX.WELSAVIO.CBT.Model.Stat;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.DAL.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// The single assessment "A1" has code "14"; the import arranges candidates by matching
        /// their exam numbers against this code.
        /// </summary>
        private static readonly List<WELSAVIO_CBT_TESTING_ASSESSMENT> Assessments = new List<WELSAVIO_CBT_TESTING_ASSESSMENT>
        {
            new WELSAVIO_CBT_TESTING_ASSESSMENT("A1", "一级", "14", 1, 90, DateTime.Now, DateTime.Now, "T1")
        };

        /// <summary>A registration table: exam number, registration number, name, id, room, batch.</summary>
        private static DataTable Registrations(params string[][] rows)
        {
            // Each row gives exam number, registration number, name, room and batch. The id column
            // is always "1101" and the Blcjzl column is always empty.
            DataTable table = new DataTable();
            foreach (string column in new[] { "zkzh", "bmh", "Xm", "Zjh", "Blcjzl", "Kch", "Pch" })
            {
                table.Columns.Add(column);
            }
            foreach (string[] row in rows)
            {
                table.Rows.Add(row[0], row[1], row[2], "1101", "", row[3], row[4]);
            }
            return table;
        }

        private static DataTable ThreeCandidates()
        {
            // Two candidates whose numbers begin with "14" share room "01"/"1" and batch 1, and
            // one beginning with "15" sits in room "02", batch 2. All three numbers contain
            // "110001" at the same place.
            return Registrations(
                new[] { "1426110001010101", "B1", "张三", "01", "1" },
                new[] { "1426110001010102", "B2", "李四", "1", "1" },
                new[] { "1526110001020201", "B3", "王五", "02", "2" });
        }

        [Fact]
        public void ImportDerivesCentresRoomsBatchesAndArranges()
        {
            using (Store store = new Store())
            {
                var f = store.Factory;
                f.GetTestCandidateDAO().ImportEMCandidates(ThreeCandidates(), "T1", Assessments);

                Assert.Equal(3, f.GetTestCandidateDAO().LoadCandidateCountByTestingSID("T1"));
                // All three candidates land in one centre, coded "110001".
                Assert.Equal("110001", f.GetCBTTestingCenterDAO().LoadTestingCentersByTesting("T1").Single().CODE);
                // Room codes "01" and "1" are one room; the batches are per room.
                Assert.Equal(new[] { "1", "2" }, f.GetCBTTestingRoomDAO().LoadTestingRoomsByTesting("T1").Select(r => r.CODE).OrderBy(c => c));
                // Room 1 has batch 1 and room 2 has batch 2, giving two openings.
                Assert.Equal(2, f.GetCBTTestingOpenDAO().LoadTestingOpensByTesting("T1").Count);
                // Only the exam numbers that begin with the assessment code "14" are arranged.
                Assert.Equal(2L, store.Scalar("select count(*) from WELSAVIO_CBT_TT_ARRAS where TESTING='T1'"));
                // The photo name is the registration number plus ".jpg"; the Replace accepts
                // either case of the extension.
                Assert.Equal("B1.jpg", f.GetTestCandidateDAO().LoadCandidateByZkzh("1426110001010101").PHOTO_DATA_NAME.Replace(".JPG", ".jpg"));
            }
        }

        [Theory]
        [InlineData("1426110001010101", "x")]
        [InlineData("14261100", "1")]
        public void BadRowRollsTheWholeImportBack(string zkzh, string batch)
        {
            using (Store store = new Store())
            {
                var dao = store.Factory.GetTestCandidateDAO();
                dao.ImportEMCandidates(ThreeCandidates(), "T1", Assessments);

                // The first case has the non-numeric batch "x"; the second has the short exam
                // number "14261100".
                Assert.ThrowsAny<Exception>(() => dao.ImportEMCandidates(Registrations(new[] { zkzh, "B9", "赵六", "1", batch }), "T1", Assessments));

                // Both the DAO count and a raw count of the candidate table stay at three, so no
                // row from the failed import was kept.
                Assert.Equal(3, dao.LoadCandidateCountByTestingSID("T1"));
                Assert.Equal(3L, store.Scalar("select count(*) from WELSAVIO_TEST_CANDS"));
            }
        }

        /// <summary>
        /// With sittings, each candidate lands in a different group; without them, all three count
        /// as absent and the opening reads as the other state.
        /// </summary>
        [Theory]
        [InlineData(true, 1, 1, 1, WELSAVIOTestingOpenStatState.StateValue.已暂停)]
        [InlineData(false, 3, 0, 0, WELSAVIOTestingOpenStatState.StateValue.已完成)]
        public void CollectionStatisticsCountAbsentFinishedAndUnfinished(bool sittings, int absent, int finished, int unfinished, WELSAVIOTestingOpenStatState.StateValue state)
        {
            using (Store store = new Store())
            {
                var f = store.Factory;
                string[] codes = { "1426110001010101", "1426110001010102", "1426110001010103" };
                // All three candidates are in room "1", batch 1, so there is exactly one opening
                // to report on.
                f.GetTestCandidateDAO().ImportEMCandidates(Registrations(codes.Select(c => new[] { c, "B" + c, "考生", "1", "1" }).ToArray()), "T1", Assessments);
                string[] candidates = codes.Select(c => f.GetTestCandidateDAO().LoadCandidateByZkzh(c).SID).ToArray();
                foreach (string candidate in candidates)
                {
                    // Each candidate is linked to assessment "A1" in testing "T1", which makes
                    // them count toward the opening.
                    store.Execute("insert into CBT_TR_CAND_ASSES(CANDIDATE,ASSESSMENT,TESTING,USING_STATE) values('" + candidate + "','A1','T1',1)");
                }
                if (sittings)
                {
                    // The first finished the assessment, the second has begun, the third never came.
                    store.Execute("insert into CBT_TR_SESSS(SID,CREATE_ACCOUNT,TESTING) values('S1','" + candidates[0] + "','T1')");
                    // Only the first candidate's session gets an applied assessment, with progress
                    // state 2. The second has a session only and the third has nothing.
                    store.Execute("insert into CBT_TR_APPL_ASSES(SID,OWNER,ASSESSMENT,TESTING,PROGRESS_STATE) values('AA1','S1','A1','T1',2)");
                    store.Execute("insert into CBT_TR_SESSS(SID,CREATE_ACCOUNT,TESTING) values('S2','" + candidates[1] + "','T1')");
                }

                WELSAVIOTestingStatDataBundle bundle = f.GetCBTTestingRecycleDAO().GetRecycleTestingReportData("T1");

                // Single() holds because all three candidates share one batch.
                WELSAVIOTestingOpenStatDataBundle open = bundle.TestingOpenStatDatas.Single();
                Assert.Equal(3, open.KaoSCount);
                Assert.Equal(new[] { absent, finished, unfinished }, new[] { open.QueKCount, open.YiWCCount, open.WeiWCCount });
                Assert.Equal(state, open.GetState());
            }
        }

        [Fact]
        public void BatchStateAndMarkedCandidatesAreCounted()
        {
            using (Store store = new Store())
            {
                var f = store.Factory;
                f.GetTestCandidateDAO().ImportEMCandidates(Registrations(new[] { "1426110001010101", "B1", "张三", "1", "1" }), "T1", Assessments);
                string candidate = f.GetTestCandidateDAO().LoadCandidateByZkzh("1426110001010101").SID;
                var open = f.GetCBTTestingOpenDAO().LoadTestingOpensByTesting("T1").Single();
                store.Execute("insert into CBT_TR_CAND_ASSES(CANDIDATE,ASSESSMENT,TESTING,USING_STATE) values('" + candidate + "','A1','T1',1)");
                // One marking result row for the candidate in "A1" makes the candidate count as
                // marked.
                store.Execute("insert into WELSAVIO_CBM_MK_CAND_PAPE_RSLS(SID,CANDIDATE,TESTING,ASSESSMENT) values('R1','" + candidate + "','T1','A1')");

                // The opening's using state is set to 1 and then read back through the same DAO.
                f.GetCBTTestingOpenDAO().UpdateTestingOpenUsingStateBySID("T1", open.SID, 1);

                Assert.Equal(1, f.GetCBTTestingOpenDAO().LoadTestingOpenUsingStateBySID("T1", open.SID));
                // The count and the row query are both filtered by testing, room and opening, and
                // find the one marked candidate.
                Assert.Equal(1, f.GetCBTTestingRecycleDAO().GetMarkingCandidateCountBySid("T1", open.TEST_ROOM, open.SID));
                Assert.Equal(1, f.GetCBTTestingRecycleDAO().GetMarkingCandidateBySid("T1", open.TEST_ROOM, open.SID).Rows.Count);
            }
        }

        [Fact]
        public void StatTracesAreLoadedByCreatorOrgAndFlag()
        {
            using (Store store = new Store())
            {
                var dao = store.Factory.GetCBTTestingStateTraceDAO();
                dao.InsertTestingStateTrace(new WELSAVIO_CBT_TESTING_STAT_TRACE("S1", "T1", "K1", DateTime.Now, 1, "11", 2, "r1"));
                // Both traces share testing "T1" and org "11"; they differ in creator and report.
                dao.InsertTestingStateTrace(new WELSAVIO_CBT_TESTING_STAT_TRACE("S2", "T1", "K2", DateTime.Now, 2, "11", 2, "r2"));

                Assert.Equal("S2", dao.LoadTestingStateTracesByTestingAndCreator("T1", "K2").Single().SID);
                Assert.Equal(2, dao.LoadTestingStateTracesByTestingAndOrg("T1", "11").Count);
                // The lookup by org "11" and flag 2 returns the trace with report "r2".
                Assert.Equal("r2", dao.LoadFirstTestingStateTraceByTestingAndOrgAndCreateFlag("T1", "11", 2).REPORT);
                // No trace belongs to org "12", so the lookup returns null rather than throwing.
                Assert.Null(dao.LoadFirstTestingStateTraceByTestingAndOrgAndCreateFlag("T1", "12", 2));
            }
        }

        [Theory]
        [InlineData(null, null, 3)]
        [InlineData("11", null, 3)]
        [InlineData("12", null, 0)]
        [InlineData("11", "110001", 3)]
        public void DeletionQueriesSelectTheCandidatesOfTheArea(string province, string centre, long count)
        {
            using (Store store = new Store())
            {
                store.Factory.GetTestCandidateDAO().ImportEMCandidates(ThreeCandidates(), "T1", Assessments);
                var dao = store.Factory.GetRecycleCandidateDataDeleteDAO();
                // The DAO returns SQL text rather than rows. The most specific filter given picks
                // the query: centre, then province, then all.
                string sql = centre != null ? dao.QueryZKZHDeleteCandidateDataByTestCenter("T1", centre)
                    : province != null ? dao.QueryZKZHDeleteCandidateDataByProvince("T1", province)
                    : dao.QueryZKZHDeleteCandidateDataByAll("T1");

                // Wrapping the returned query in count(*) counts the candidates it selects. The
                // candidate whose number begins "15" is counted too, although it was never
                // arranged.
                Assert.Equal(count, store.Scalar("select count(*) from (" + sql + ")"));
            }
        }
    }
}

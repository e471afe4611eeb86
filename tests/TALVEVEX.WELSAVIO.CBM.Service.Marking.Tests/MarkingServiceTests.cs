/*
 * Exercises the marking services against a real SQLite store. xUnit creates a new class instance
 * per test, so each test gets its own database file, with tables created in the constructor and
 * the file deleted in Dispose. Most tests write through one service and read back through the same
 * factory or another service. The cache services are built from in-memory lists instead, and their
 * lookups and unsupported calls are checked directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.Biz.Model.Mark.Answer;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Tests
{
    public class MarkingServiceTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps test instances from sharing a database.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "cbm_svc_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly INCRECBMMKDAOFactory factory;

        public MarkingServiceTests()
        {
            // Tables are created before the factory so that every service a test builds finds
            // them.
            NCRECBMEmbeddedResource.CreateSQLiteTables(file);
            factory = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Every result made here shares the "MT1" and "MP1" values, assessment code "AC" and
        /// province "11". Each carries one answered unit result for "U1" scoring 2. The
        /// topic-number test depends on "AC" and "11".
        /// </summary>
        private static NCREMKCandidatePaperResultSimple MakeResult(string sid, string candidate, string assessment)
        {
            var result = new NCREMKCandidatePaperResultSimple(sid, candidate, "MT1", assessment, "MP1", null, 1,
                new DateTime(2026, 1, 2), 2f, "AC", "11", new NCREMKTRContext("S1", "AA1", "AAP1", "P1", "TA1", "T1", "E1"));
            result.MKCandidateUnitResults = new List<NCREMKCandidateUnitResultSimple>
            {
                new NCREMKCandidateUnitResultSimple { SID = sid + "U1", MKUnitSID = "U1", Score = 2f, AnswerState = MarkAnswerState.StateValue.Answerd,
                    MKCandidateUnitResultEntries = new List<NCREMKCandidateUnitResultEntrySimple>() },
            };
            return result;
        }

        /// <summary>
        /// Results stored through the service are found by candidate and removed by assessment.
        /// </summary>
        [Fact]
        public void ResultsAreStoredFoundAndRemovedByAssessment()
        {
            var service = new NCREMKCandidatePaperResultServiceImp(factory);
            // The two results differ in candidate and assessment, so removal by "A1" can be seen
            // to spare the other.
            service.AddMKCandidatePaperResultsWithSimple(new[] { MakeResult("R1", "C1", "A1"), MakeResult("R2", "C2", "A2") });

            Assert.True(service.ExistsMKCandidatePaperResultsByMKCandidateSID("C1", "A1", "MT1"));

            // Removal is scoped by "MT1" and assessment "A1" together; only "R1" belongs to "A1".
            service.RemoveMKCandidatePaperResultsByMKAssessmentSID("MT1", "A1");

            Assert.False(service.ExistsMKCandidatePaperResultsByMKCandidateSID("C1", "A1", "MT1"));
            Assert.True(service.ExistsMKCandidatePaperResultsByMKCandidateSID("C2", "A2", "MT1"));
        }

        /// <summary>
        /// The topic number lists (section, partition) of the units a result holds, in order.
        /// </summary>
        [Fact]
        public void TopicNumbersAreComputedAndSaved()
        {
            var result = MakeResult("R1", "C1", "A1");
            // A second unit result for "U2" is added after "U1", giving the result two units to
            // number.
            result.MKCandidateUnitResults.Add(new NCREMKCandidateUnitResultSimple { SID = "R1U2", MKUnitSID = "U2", Score = 1f,
                MKCandidateUnitResultEntries = new List<NCREMKCandidateUnitResultEntrySimple>() });
            var service = new NCREMKCandidatePaperResultServiceImp(factory);
            service.AddMKCandidatePaperResultsWithSimple(new[] { result });
            // "MI2" is inserted before "MI1", so the order of the topic numbers does not come from
            // insertion order. Each marking item links a unit to its section and partition
            // positions.
            factory.GetCBMMarkingItemDAO().InsertMarkingItem(new WELSAVIO_CBM_MARKING_ITEM { SID = "MI2", UNIT = "U2", ITEM = "I2", SECTION_STRUCT_SEQ = 2, SECTION_STRUCT_PARTITION_SEQ = 10 });
            factory.GetCBMMarkingItemDAO().InsertMarkingItem(new WELSAVIO_CBM_MARKING_ITEM { SID = "MI1", UNIT = "U1", ITEM = "I1", SECTION_STRUCT_SEQ = 1, SECTION_STRUCT_PARTITION_SEQ = 3 });

            var topicNoService = new NCRECBMMKTopicNoService();
            // The province "11" and assessment code "AC" match what MakeResult stored, so result
            // "R1" is selected.
            var entries = topicNoService.GenerateTopicNoByProvinceAndAssessnemts(factory,
                new[] { new NCRECBMMKTopicNoService.ProvinceAssessment { Province = "11", Assessment = "AC" } }, "MT1");
            topicNoService.SaveTopicNoEntries(factory, entries);

            // Each position is written as two zero-padded digits for the section, then two for the
            // partition. Section 1, partition 3 gives "0103"; section 2, partition 10 gives
            // "0210". The units are joined with commas, "U1" first.
            Assert.Equal("R1:0103,0210", string.Join(";", entries.Select(e => e.MKCPRID + ":" + e.TopicNo)));
            // Reading the result back by province shows that SaveTopicNoEntries stored the topic
            // number on it.
            Assert.Equal("0103,0210", service.GetMKCandidatePaperResultsByProvince("MT1", "A1", "11", null, null, null, null).Cast<NCREMKCandidatePaperResult>().Single().TopicNo);
        }

        /// <summary>
        /// The paper package directory is found by paper SID alone, through the package registry.
        /// </summary>
        [Fact]
        public void PaperPackageDirectoryIsFoundByPaperSID()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pkg_" + Guid.NewGuid().ToString("N"));
            // The directory is only registered under "PKG1" and never created on disk.
            TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage.PaperDataPackageDirPathRegistry.GetInstance().SavePaperPackageDirPath(
                new TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage.PaperDataPackageDirPath("PKG1", dir));
            var service = new NCREMKTRDirectoryServiceImp();

            Assert.Equal(dir, service.FindTestingPaperPackageDir("PKG1").GetTestingPaperPackageDirectoryInfo().GetDirPath());
            // The extra "A1" argument does not change the result: both lookups return the path
            // registered for the package.
            Assert.Equal(dir, service.GetTestingPaperPackageDir("A1", "PKG1").GetTestingPaperPackageDirectoryInfo().GetDirPath());
        }

        /// <summary>
        /// A marking paper is saved (twice: an update), given units, and read back with them.
        /// </summary>
        [Fact]
        public void MarkingPaperIsSavedWithItsUnits()
        {
            var service = new NCREMKPaperServiceImp(factory);
            var paper = new NCREMKPaper("MP1", "T1", "P1", "Paper", "A", "PD");
            service.SaveMKPaper(paper);
            // The second save of the same paper acts as an update. GetMKPapersByTRTesting still
            // finds exactly one paper.
            service.SaveMKPaper(paper);
            service.AddMKPaperUnits(paper, new NCREMKUnitList
            {
                new NCREMKUnit("U1", "Choice", NCREMKMarkMode.MarkModeValue.Automatic, "1", "01", ""),
                new NCREMKUnit("U2", "Essay", NCREMKMarkMode.MarkModeValue.Manual, "2", "02", ""),
            });

            var loaded = service.GetMKPaperWithUnitsByTRPaperSID("T1", "P1");
            Assert.Single(service.GetMKPapersByTRTesting("T1"));
            // The units come back in the order they were added, and the manual mode survives the
            // round trip through storage.
            Assert.Equal("Choice,Essay", string.Join(",", loaded.MKUnits.Cast<NCREMKUnit>().Select(u => u.Name)));
            Assert.Equal(NCREMKMarkMode.MarkModeValue.Manual, loaded.MKUnits.Cast<NCREMKUnit>().Last().MarkMode);
        }

        /// <summary>
        /// The whole marking metadata is copied from one store to another.
        /// </summary>
        [Fact]
        public void MetadataIsCopiedBetweenStores()
        {
            string destFile = Path.Combine(Path.GetTempPath(), "cbm_dest_" + Guid.NewGuid().ToString("N") + ".db");
            // The destination store gets its own tables; the finally block deletes its file even
            // when an assertion fails.
            NCRECBMEmbeddedResource.CreateSQLiteTables(destFile);
            var dest = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(destFile));
            try
            {
                var paper = new NCREMKPaper("MP1", "T1", "P1", "Paper", "A", "PD");
                new NCREMKPaperServiceImp(factory).SaveMKPaper(paper);
                new NCREMKPaperServiceImp(factory).AddMKPaperUnits(paper, new NCREMKUnitList { new NCREMKUnit("U1", "Choice", NCREMKMarkMode.MarkModeValue.Automatic, "1", "01", "") });

                // Everything in the source store is copied. The unit is then read through a paper
                // service built on the destination factory.
                new NCRECBMMKMetadataService().TransferMarkMetadataByAll(factory, dest);

                Assert.Equal("Choice", new NCREMKPaperServiceImp(dest).GetMKPaperWithUnitsByTRPaperSID("T1", "P1").MKUnits.Cast<NCREMKUnit>().Single().Name);
            }
            finally
            {
                File.Delete(destFile);
            }
        }

        /// <summary>
        /// A paper's marking metadata is loaded into an in-memory store and counted;
        /// a second store for the same pair is refused.
        /// </summary>
        [Fact]
        public void PaperMetadataIsCachedInMemory()
        {
            var paper = new NCREMKPaper("MP1", "T1", "P1", "Paper", "A", "PD");
            new NCREMKPaperServiceImp(factory).SaveMKPaper(paper);
            new NCREMKPaperServiceImp(factory).AddMKPaperUnits(paper, new NCREMKUnitList { new NCREMKUnit("U1", "Choice", NCREMKMarkMode.MarkModeValue.Automatic, "1", "01", "") });
            var cache = new NCRECBMMKMetadataCacheService();
            // The cache entry for "T1"/"P1" must be created before metadata can be loaded into it.
            cache.CreateCBMMKDatabaseToCache("T1", "P1", factory);
            cache.LoadMKPaperMetadataToCacheByTRPaperSID("T1", "P1", factory);

            var stat = cache.GetMKPaperMetadataStatByTRPaperSID("T1", "P1");
            // One paper row and one unit row were loaded.
            Assert.Equal("1,1", stat.MKPaperRecordCount + "," + stat.MKUnitRecordCount);
            // Creating a second entry for the same testing and paper is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => cache.CreateCBMMKDatabaseToCache("T1", "P1", factory));
        }

        /// <summary>
        /// Regenerating a paper's units from a package folder that is missing fails and
        /// leaves the units stored before.
        /// </summary>
        [Fact]
        public void UnitsStayWhenThePaperPackageIsMissing()
        {
            var paper = new NCREMKPaper("MP1", "T1", "P1", "Paper", "A", "PD");
            var service = new NCREMKPaperServiceImp(factory);
            service.SaveMKPaper(paper);
            service.AddMKPaperUnits(paper, new NCREMKUnitList { new NCREMKUnit("U1", "Choice", NCREMKMarkMode.MarkModeValue.Automatic, "1", "01", "") });

            // The package folder name is freshly made and never created, so generation fails with
            // DirectoryNotFoundException.
            Assert.Throws<DirectoryNotFoundException>(() => new NCRECBMMKMetadataService().GenerateAndSaveMarkUnitsByTRPaperSID(
                "P1", Path.Combine(Path.GetTempPath(), "missing_" + Guid.NewGuid().ToString("N")), factory));

            // The unit stored before the failed regeneration is still there afterwards.
            Assert.Equal("Choice", service.GetMKPaperWithUnitsByTRPaperSID("T1", "P1").MKUnits.Cast<NCREMKUnit>().Single().Name);
        }

        /// <summary>
        /// The paper cache of a testing finds its papers by their test-run paper SID.
        /// </summary>
        [Fact]
        public void PaperCacheFindsPapersByTestRunPaperSID()
        {
            // The cache is built for testing "T1" from an in-memory list, with no store behind it.
            var cache = new NCREMKPaperServiceImp_Cache("T1", new[] { new NCREMKPaper("MP1", "T1", "P1", "Paper", "A", "PD") });

            Assert.Equal("MP1", cache.GetMKPaperByTRPaperSID("T1", "P1").SID);
            // Lookup is by test-run paper SID, so the marking paper's own SID "MP1" finds nothing
            // and null is returned.
            Assert.Null(cache.GetMKPaperByTRPaperSID("T1", "MP1"));
        }

        [Fact]
        public void UnsupportedResultLookupsThrow()
        {
            var service = new NCREMKCandidatePaperResultServiceImp(factory);
            // This service does not look up a single result by SID; the call throws
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => service.GetMKCandidatePaperResultBySID("R1"));
        }

        /// <summary>
        /// The candidate cache answers by test code and by SIDs within a testing, and has no assessment lists.
        /// </summary>
        [Fact]
        public void CandidateCacheLooksUpByTestCodeAndSIDs()
        {
            var cache = new NCREMKCandidateCacheServiceImp("T1", new[] { new NCREMKCandidate("C1", "1101"), new NCREMKCandidate("C2", "1102") });

            // A lookup under another testing, "T2", returns null rather than throwing.
            Assert.Equal("C2", cache.GetMKCandidateByTRCandidateTestCode("T1", "1102").SID);
            Assert.Null(cache.GetMKCandidateByTRCandidateTestCode("T2", "1102"));
            // Results follow the order of the SIDs asked for, and the unknown "X" is dropped.
            Assert.Equal(new[] { "C2", "C1" }, cache.GetMKCandidatesByTRCandidateSIDs(new[] { "C2", "X", "C1" }, "T1").Select(c => c.SID));
            Assert.Throws<NotSupportedException>(() => cache.GetMKCandidatesByTRAssessmentSID("T1", "A1"));
        }

        [Fact]
        public void ProvinceLookupByCodesKeepsTheOrderGiven()
        {
            // The service is built with no data source, yet it still answers province codes.
            var service = new NCREMKProvinceCacheServiceImp();
            var codes = service.GetProvinceByCodes("12", "11").Select(p => p.Code).ToArray();
            // The provinces come back in the order the codes were given, not in sorted order.
            Assert.Equal(new[] { "12", "11" }, codes);
        }
    }
}

/*
 * Tests the review-mode marking services. One fact saves and deletes results in a CBM SQLite file,
 * one reads marking units back while a review sitting is current, and one gets the candidate from
 * a fixed candidate context. xUnit builds a new instance for each fact, so each fact gets its own
 * file name, deleted in Dispose. The facts that need tables create them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.Review.Model;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.Review.BLL.Tests
{
    public class ReviewMarkingTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance means facts never share a marking file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "rv_cbm_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            File.Delete(file);
        }

        private static NCREMKCandidateResultSimple MakeResult(string sid, float score)
        {
            // Builds one paper result with the given SID and score, tied to candidate C1, testing
            // T1 and assessment A1.
            var paperResult = new NCREMKCandidatePaperResultSimple(sid, "C1", "T1", "A1", "MP1", null, 1, new DateTime(2026, 1, 2), score, "AC", "11",
                new NCREMKTRContext("S1", "AA1", "AAP1", "P1", "A1", "T1", "E1"));
            // The unit results are set to an empty list, so the result has no unit results rather
            // than a null list.
            paperResult.MKCandidateUnitResults = new List<NCREMKCandidateUnitResultSimple>();
            return new NCREMKCandidateResultSimple { MKCandidateSID = "C1", MKTestingSID = "T1", MKExamSID = "E1",
                MKCandidatePaperResults = new List<NCREMKCandidatePaperResultSimple> { paperResult } };
        }

        /// <summary>
        /// Saving a reviewed candidate's result again replaces the stored one; deleting removes it.
        /// </summary>
        [Fact]
        public void SavedResultIsReplacedAndDeleted()
        {
            NCRECBMEmbeddedResource.CreateSQLiteTables(file);
            var resultService = new NCREMKCandidatePaperResultServiceImp(new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(file)));
            // Services that saving, existence checks and deletion do not need are passed as null,
            // or built with null arguments.
            var marking = new NCRERVMarkingService(new NCRERVMKExamService(), new NCRERVMKTestingService(), new NCRERVMKAssessmentService(),
                new NCRERVMKCandidateService(null, null), resultService, null);

            // Both saves use the same candidate, assessment, testing and exam. The second replaces
            // the first, so afterwards one result remains: R2, with score 2.
            marking.SaveMKCandidateResultWithSimple(MakeResult("R1", 1f), "C1", "A1", "T1", "E1");
            marking.SaveMKCandidateResultWithSimple(MakeResult("R2", 2f), "C1", "A1", "T1", "E1");
            Assert.True(marking.ExistsMKCandidateResultBySID("C1", "A1", "T1", "E1"));
            Assert.Equal(2f, resultService.GetMKCandidatePaperResultsByProvince("T1", "A1", "11", null, null, null, null).GetMKCandidatePaperResultBySID("R2").Emfs);
            Assert.Equal(1, resultService.GetMKCandidatePaperResultsByProvince("T1", "A1", "11", null, null, null, null).GetMKCandidatePaperResultCount());

            // After deletion the existence check for the same four keys turns false.
            marking.DeleteMKCandidateResultBySID("C1", "A1", "T1", "E1");
            Assert.False(marking.ExistsMKCandidateResultBySID("C1", "A1", "T1", "E1"));
        }

        /// <summary>
        /// The review sitting's marking paper reads back its units, keeping an item that has no standards.
        /// </summary>
        [Fact]
        public void MarkingUnitsReadBackWithAnItemWithoutStandards()
        {
            NCRECBMEmbeddedResource.CreateSQLiteTables(file);
            var papers = new NCRERVMKPaperService(new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(file)));
            var paper = new NCREMKPaper("MP1", "T1", "P1");
            // The unit is marked automatically. Its first item gets one standard and its second
            // none, which is the case under test.
            var unit = new NCREMKUnit("U1", "Unit one", NCREMKMarkMode.MarkModeValue.Automatic, "1", null, null);
            unit.MKItems.Add(new NCREMKItem("MI1", "I1", "Item one", "S1", "Section", 1, "SP1", "Part", 1, "IS1", "Struct", 1));
            unit.MKItems[0].MarkingItemStandards.Add(new NCREMKItemStandard("MS1", "STD1", "Standard one", "[1]"));
            unit.MKItems.Add(new NCREMKItem("MI2", "I2", "Item two", "S1", "Section", 1, "SP1", "Part", 1, "IS2", "Struct", 2));
            papers.SaveMKPaper(paper);
            papers.AddMKPaperUnits(paper, new NCREMKUnitList { unit });
            // RVContext.Current is shared static state. It is saved here and restored in the
            // finally block, so the review paper set for this fact does not leak into other tests.
            RVContext saved = RVContext.Current;
            // The current sitting's paper is given marking paper SID "MP1", the paper saved above.
            RVContext.Current = new RVContext { RVPaper = new RVPaper(null, null, null, "D1", "MP1") };
            try
            {
                NCREMKUnit loaded = ((NCREMKUnitList)papers.GetMKUnitsByTRPaperSID("T1", "P1")).Single();
                // Item one reads back with one standard and item two with none, so an item without
                // standards is kept, not dropped.
                Assert.Equal(new[] { 1, 0 }, loaded.MKItems.Select(o => o.MarkingItemStandards.Count));
            }
            finally
            {
                RVContext.Current = saved;
            }
        }

        /// <summary>
        /// In review mode the candidate is the one of the current sitting, whatever SID is asked for.
        /// </summary>
        [Fact]
        public void ReviewCandidateComesFromTheSittingContext()
        {
            var context = new TRCandidateContext { Candidate = new TRCandidate("C9", "Zhang", "1101", "ID9", null, null) };
            // The candidate service is built with a null first argument and a context holding
            // candidate C9 with test code "1101".
            var service = new NCRERVMKCandidateService(null, context);

            // Both lookups ignore the SID or test code asked for and return the context's
            // candidate: test code "1101" and SID "C9".
            Assert.Equal("1101", service.GetMKCandidateByTRCandidateSID("T1", "C1").TestCode);
            Assert.Equal("C9", service.GetMKCandidateByTRCandidateTestCode("T1", "1102").SID);
            // Listing all candidates of an assessment throws NotSupportedException in review mode.
            Assert.Throws<NotSupportedException>(() => service.GetMKCandidatesByTRAssessmentSID("T1", "A1"));
        }
    }
}

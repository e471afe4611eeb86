/*
 * Runs one hand-marked text answer end to end, from paper to image file. The test builds a
 * one-item template paper, generates its marking units with the V2 generator and extracts the
 * test-run paper. It then marks a candidate's page response and stores the result in a fresh
 * SQLite file. Last, it loads the result back with full unit data and exports it as an image. The
 * path service must name the same file the export wrote, and that file must decode as a JPEG.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.MxgraphDescriptor;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Tests
{
    public class ManualMarkImageTests : IDisposable
    {
        /// <summary>
        /// The output folder and the database get GUID names, so runs never share files; Dispose
        /// removes both.
        /// </summary>
        private readonly string dest = Path.Combine(Path.GetTempPath(), "mkimg_" + Guid.NewGuid().ToString("N"));
        private readonly string mk = Path.Combine(Path.GetTempPath(), "mkimg_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            // The folder exists only if the export got as far as writing, so it is checked first;
            // File.Delete does not throw when the file is absent.
            if (Directory.Exists(dest)) Directory.Delete(dest, true);
            File.Delete(mk);
        }

        /// <summary>
        /// Hands descriptor text back unchanged, so the renderer works on the raw descriptor.
        /// </summary>
        private class NoConvert : IMxgraphDescriptorConvertHandler
        {
            public string ConvertDesc(string desc) { return desc; }
        }

        /// <summary>
        /// A hand-marked essay item's text answer, marked into a manual unit (units of the V2
        /// generator, which names them for the graders), stored and loaded back in full, is written as a
        /// JPEG at the path service's path.
        /// </summary>
        [Fact]
        public void ManualUnitTextAnswerIsRenderedToAJpeg()
        {
            var pool = new ItemPool();
            var item = new Item("01") { SID = "q2", Code = "q2" };
            // After renaming the item to "q2", each sub-item's ItemSID is reset so it still points
            // at its item.
            foreach (var subItem in item.SubItems) subItem.ItemSID = "q2";
            var set = new StaticItemSet("set", "集", 0, 1);
            set.AddItem(item);
            pool.AddItemSet(set);
            var paperStruct = new PaperStruct("ps", "结构", pool);
            // The partition group keys the item set as "is1", which is the SID the ItemStruct on
            // the next line uses to find its item.
            var section = new SectionStruct("sec1", "节1", paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { new PartitionItemGroup("g1", "组", new List<KeyValuePair<string, IItemSet>> { new KeyValuePair<string, IItemSet>("is1", set) }) }));
            section.AddChildStruct(new ItemStruct("is1", "题", section));
            paperStruct.AddChildStruct(section);
            // Single() requires the default item to have exactly one interaction. Its SID ties
            // together the manual standard below and the response entry further down.
            string interaction = item.GetInteractions().Single().SID;
            var itemMark = new ItemMark("q2");
            itemMark.MarkStandards.Add(new ManualMarkStandard(interaction, "essay"));
            var paperMark = new PaperMark();
            paperMark.ItemMarks.Add(itemMark);
            // Besides the struct and the mark, the template is given an instance of each other
            // paper part before extraction.
            var template = new TRPaper("p1", "卷一", DateTime.Now, pool)
            {
                PaperStruct = paperStruct, PaperMark = paperMark, PaperPage = new PaperPage(), PaperTiming = new PaperTiming(), PaperTimeline = new PaperTimeline(),
                PaperRelation = new PaperRelation(new SectionPageRelation()), PaperItem = new PaperItem(), PaperUISectionSheet = new PaperUISectionSheet(),
                PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("01", "."), new SubItemSNPattern("01", ")", true), new InteractionSNPattern("01", "", true))),
                PaperDisplayView = new PaperDisplayView(new HtmlDisplayViewSetting(), new PaperItemDisplayView(), new PaperPageDisplayView()),
            };

            // The marking paper names testing "T1", the same SID as the NCREMKTesting built below.
            var mkPaper = new NCREMKPaper("p1", "T1", "p1");
            mkPaper.MKUnits.AddRange(new NCREMKUnitsGenerateServiceImp_V2().GenerateMarkingUnits(template).Cast<NCREMKUnit>());
            // Extraction returns the paper and, through the out parameter, an extract result;
            // marking below needs both.
            TRPaper paper = TRPaper.ExtractPaper(template, new TRPaperExtractor(template), out TRPaperExtractResult extractResult);
            PageResponse page = PageResponse.MakeWithStatUsage("R1", "PG1", 3f, DateTime.Now, "submit");
            // The answer is keyed by item "q2", its first sub-item and the one interaction,
            // matching the manual standard.
            page.AddPageResponseEntry(new PageResponseEntry("q2", item.SubItems.First().SID, interaction, new PageResponseAnswer("光合作用需要光", "光合作用需要光", "")));
            // This test code reappears as the start of the exported image's file name.
            var candidate = new NCREMKCandidate("C1", "2611010000000001");
            var testing = new NCREMKTesting("T1", "T", "T");
            var assessment = new NCREMKAssessment("A1", "A", "A");
            // The tables must exist before the DAO factory and services use the file.
            NCRECBMEmbeddedResource.CreateSQLiteTables(mk);
            var results = new NCREMKCandidatePaperResultServiceImp(new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(mk)));
            // The final argument is null. The marked result is stored, then read back below so
            // that the export works from loaded data.
            results.AddMKCandidatePaperResults(new[] { new NCREMKCandidatePaperEvalMarkServiceImp().EvalMarkCandidatePaper(DateTime.Now, candidate,
                testing, assessment, mkPaper, paper, extractResult, new PaperResponse(new[] { page }), null) });
            // The object sources supply the candidate and the generated units, so the full load
            // can resolve them. Single() asserts that exactly one result was stored.
            var result = results.GetMKCandidatePaperResultsWithFullByMKCandidate(candidate, assessment, testing, mkCandidateSource: new ObjectNCREMKCandidateSource(candidate),
                mkUnitSource: new ObjectDictionaryNCREMKUnitSource(mkPaper.MKUnits)).Cast<NCREMKCandidatePaperResult>().Single();

            new NCREMKCandidatePaperManualMarkServiceImp2(null, new NoConvert(), new NCREMKManualMarkImagePathServiceImp()).ExportCandidatePaperToImageFile(dest, result, paper);

            // The expected path is recomputed independently from the single unit result, not taken
            // from the export call.
            string path = new NCREMKManualMarkImagePathServiceImp().GetExportMarkingManualMarkImageFilePath(dest, result.MKCandidateUnitResults.Cast<NCREMKCandidateUnitResult>().Single());
            // The path holds a "1" folder, then a "q201" folder, then a file named with the
            // candidate test code, "1" and "q201".
            Assert.Equal(Path.Combine(dest, "1", "q201", "2611010000000001-1-q201.jpg"), path);
            // Image.FromFile keeps the file open until disposed, so the using block must end
            // before Dispose deletes the folder. The format GUID checks the content, not just the
            // extension.
            using (var image = Image.FromFile(path))
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
        }
    }
}

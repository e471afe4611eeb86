/*
 * Tests turning a question-bank data package, held in a temporary SQLite file, into a runnable
 * TRPaper and into a V1 paper package on disk. The constructor creates the file, builds a factory
 * over it and inserts paper P1 with one empty section. Each test adds what it needs (item
 * families, timing bundles, a second paper), and Dispose deletes the file. Generated papers are
 * checked for SID, name, section grouping and timing limits. Converted packages are reloaded with
 * TRPaper.LoadFromFSDirectory and checked for display-view resources copied from the
 * PaperDisplayView folder beside the test binaries.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using Xunit;

namespace TRServiceTests
{
    public sealed class PaperTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "qbdp_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly ICBTQBDAOFactory source;

        public PaperTests()
        {
            CBTQBEmbeddedResource.CreateSQLiteTables(file);
            source = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
            var setting = new PaperSetting();
            setting.Structure.Section.Add(new SectionPart { SID = "S1", Name = "Section one", SectionSet = new System.Collections.Generic.List<SectionSetPart> { new SectionSetPart { SID = "SS1", Item = new System.Collections.Generic.List<ItemPart>() } } });
            setting.SN.ItemSNBunch = new PaperSettingSNItemSNBunch { Code = "1", Suffix = "." };
            setting.SN.SubItemSNBunch = new PaperSettingSNSubItemSNBunch { Code = "a", Suffix = ")" };
            setting.SN.InteractionSNBunch = new PaperSettingSNInteractionSNBunch { Code = "i", Suffix = "" };
            // P1 is stored with no division value. It is found when the division passed is null
            // and not found under another division, as MissingPaperGivesNull shows.
            source.GetCBTQBPaperDAO().InsertPapers(new[] { new CBT_QB_PAPER { SID = "P1", NAME = "Paper one", PAGE_COUNT = 0, SECTION_COUNT = 1, SETTING_XML = setting.Serialize() } });
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void GenerateRunnablePaperFromQBPackage()
        {
            // Null division, matching how P1 was stored.
            var paper = new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2(null, "P1", source);

            Assert.Equal("P1", paper.SID);
            Assert.Equal("Paper one", paper.Name);
            Assert.Equal(new[] { "S1" }, paper.PaperStruct.GetAllSectionStructs().ConvertAll(x => x.GetSID()));
        }

        [Fact]
        public void ConvertQBPackageToV1PaperPackage()
        {
            string dest = Path.Combine(Path.GetTempPath(), "qbv1_" + Guid.NewGuid().ToString("N"));
            try
            {
                // The display view maps the item families 01 and 02, which the QB package holds.
                source.GetCBTQBItemFamilyDAO().InsertItemFamilys(new[] { new CBT_QB_ITEM_FAMILY { CODE = "01", NAME = "Choice", VIEW_COUNT = 1 }, new CBT_QB_ITEM_FAMILY { CODE = "02", NAME = "Essay", VIEW_COUNT = 1 } });
                // The shipped page resources (BackEnd/PaperDisplayView), as generate-paper passes them.
                string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PaperDisplayView");
                // Fixed resources come from the shipped Image folder, and the display-view
                // provider gets the shipped folder for both of its first two paths plus the same
                // Image folder.
                new QBDPPaperPackageConvertService().ConvertPaperPackageByPaperSIDFromV2ToV1(null, "P1", source, dest, true, false,
                    new QBDPPaperPackageConvertService.PaperFixedResourceProvideService(Path.Combine(shipped, "Image")),
                    new QBDPPaperPackageConvertService.PaperDisplayViewProvideService(shipped, shipped, Path.Combine(shipped, "Image")));

                string package = Path.Combine(dest, "P1");
                // Each listed script and stylesheet must be copied into DisplayViews; passing the
                // file name as the message makes a failure name the missing file.
                foreach (string file in new[] { "jquery-1.8.2.js", "jquery-1.8.2.min.js", "jquery.autosize.js", "TestQuestion.js", "QuestImage.js", "ItemStyleSheetForTest.css" })
                    Assert.True(File.Exists(Path.Combine(package, "DisplayViews", file)), file);
                // The shipped image set must yield 20 PNGs in both Resources and DisplayViews.
                Assert.Equal(20, Directory.GetFiles(Path.Combine(package, "Resources"), "*.png").Length);
                Assert.Equal(20, Directory.GetFiles(Path.Combine(package, "DisplayViews"), "*.png").Length);
                var setting = TRPaper.LoadFromFSDirectory(package).PaperDisplayView.DisplayViewSetting;
                // The reloaded display-view setting lists link resources by extension: the five
                // scripts in this order for .js, and the one stylesheet for .css.
                Assert.Equal(new[] { "jquery-1.8.2.js", "jquery-1.8.2.min.js", "jquery.autosize.js", "TestQuestion.js", "QuestImage.js" }, setting.GetLinkResourcesByFamily(".js").GetNames());
                Assert.Equal(new[] { "ItemStyleSheetForTest.css" }, setting.GetLinkResourcesByFamily(".css").GetNames());
            }
            finally
            {
                if (Directory.Exists(dest)) Directory.Delete(dest, true);
            }
        }

        // A timing bundle stored without duration limits (NULL columns) has none in the paper,
        // while a stored limit is kept.
        [Fact]
        public void TimingBundleWithoutLimitsHasNoneInTheGeneratedPaper()
        {
            // B1 has NULL in both limit columns. B2 differs only by 60 in one of them, which the
            // assertions show is the maximum-duration limit.
            source.GetCBTQBTimingBundleDAO().InsertTimingBundles(new[] {
                new CBT_QB_TIMING_BUNDLE("B1", "P1", "free", 1, 1, null, null, 1, null),
                new CBT_QB_TIMING_BUNDLE("B2", "P1", "timed", 1, 1, null, 60, 2, null) });

            var bundles = new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2(null, "P1", source).PaperTiming.EnumTimingBundles().ToList();

            Assert.Equal(new[] { false, false }, bundles.Select(x => x.HasMinDurationLimit()));
            Assert.Equal(new[] { false, true }, bundles.Select(x => x.HasMaxDurationLimit()));
        }

        /// <summary>
        /// S5 refers to S2 and S4, which earlier relationships put in two groups: all five sections
        /// end in one group. S1's second section set has more items than its first: the extra item
        /// gets a slot of its own. Both the V1 package and the generated paper are built.
        /// </summary>
        [Fact]
        public void LinkedSectionGroupsMergeAndALongerSectionSetGetsItsOwnSlots()
        {
            var setting = new PaperSetting();
            foreach (string n in new[] { "1", "2", "3", "4", "5" })
                setting.Structure.Section.Add(new SectionPart { SID = "S" + n, Name = n, SectionSet = new System.Collections.Generic.List<SectionSetPart> { new SectionSetPart { SID = "SS" + n, Item = new System.Collections.Generic.List<ItemPart> { new ItemPart { SID = "I" + n } } } } });
            // S1's second set SS1b holds two items against SS1's one. S1 is therefore expected to
            // list I1 and then I1c, the extra item, in a slot of its own.
            setting.Structure.Section[0].SectionSet.Add(new SectionSetPart { SID = "SS1b", Item = new System.Collections.Generic.List<ItemPart> { new ItemPart { SID = "I1b" }, new ItemPart { SID = "I1c" } } });
            // S1-S2 and S3-S4 form two groups. S5 then refers to one member of each, so both
            // groups and S5 must merge into a single group of five.
            setting.SectionPartRelationShips.Add(new PaperSettingSectionPartRelationShip { PartSID = "S1", ReferPartSIDs = { "S2" } });
            setting.SectionPartRelationShips.Add(new PaperSettingSectionPartRelationShip { PartSID = "S3", ReferPartSIDs = { "S4" } });
            setting.SectionPartRelationShips.Add(new PaperSettingSectionPartRelationShip { PartSID = "S5", ReferPartSIDs = { "S2", "S4" } });
            setting.SN.ItemSNBunch = new PaperSettingSNItemSNBunch { Code = "1", Suffix = "." };
            setting.SN.SubItemSNBunch = new PaperSettingSNSubItemSNBunch { Code = "a", Suffix = ")" };
            setting.SN.InteractionSNBunch = new PaperSettingSNInteractionSNBunch { Code = "i", Suffix = "" };
            source.GetCBTQBPaperDAO().InsertPapers(new[] { new CBT_QB_PAPER { SID = "P2", NAME = "Paper two", PAGE_COUNT = 0, SECTION_COUNT = 5, SETTING_XML = setting.Serialize() } });
            string dest = Path.Combine(Path.GetTempPath(), "qbv1_" + Guid.NewGuid().ToString("N"));
            try
            {
                source.GetCBTQBItemFamilyDAO().InsertItemFamilys(new[] { new CBT_QB_ITEM_FAMILY { CODE = "01", NAME = "Choice", VIEW_COUNT = 1 }, new CBT_QB_ITEM_FAMILY { CODE = "02", NAME = "Essay", VIEW_COUNT = 1 } });
                string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PaperDisplayView");
                new QBDPPaperPackageConvertService().ConvertPaperPackageByPaperSIDFromV2ToV1(null, "P2", source, dest, true, false,
                    new QBDPPaperPackageConvertService.PaperFixedResourceProvideService(Path.Combine(shipped, "Image")),
                    new QBDPPaperPackageConvertService.PaperDisplayViewProvideService(shipped, shipped, Path.Combine(shipped, "Image")));
                var generated = new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2(null, "P2", source);

                // The V1 package reloaded from disk and the directly generated paper must show the
                // same grouping and slots.
                foreach (TRPaper paper in new[] { TRPaper.LoadFromFSDirectory(Path.Combine(dest, "P2")), generated })
                {
                    var sections = paper.PaperStruct.GetAllSectionStructs();
                    // All five sections must share one ExtractPartitionSeq value, and that value
                    // must not be 0.
                    Assert.Single(sections.ConvertAll(x => x.ExtractPartitionSeq.Value).Distinct());
                    Assert.NotEqual(0, sections[0].ExtractPartitionSeq.Value);
                    Assert.Equal(new[] { "I1", "I1c" }, sections[0].GetItemStructs().Select(x => x.GetSID()));
                }
            }
            finally
            {
                if (Directory.Exists(dest)) Directory.Delete(dest, true);
            }
        }

        [Fact]
        public void MissingFixedImageWritesNone()
        {
            string images = Path.Combine(Path.GetTempPath(), "qbimg_" + Guid.NewGuid().ToString("N")), target = images + "_out";
            Directory.CreateDirectory(images);
            Directory.CreateDirectory(target);
            try
            {
                // Only help.png is present, so the provider throws FileNotFoundException for a
                // fixed image it lacks. It must write nothing to target, not even help.png.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PaperDisplayView", "Image", "help.png"), Path.Combine(images, "help.png"));
                Assert.Throws<FileNotFoundException>(() => new QBDPPaperPackageConvertService.PaperFixedResourceProvideService(images).GeneratePaperFixedResources(target));
                Assert.Empty(Directory.GetFiles(target));
            }
            finally
            {
                Directory.Delete(images, true);
                Directory.Delete(target, true);
            }
        }

        [Fact]
        public void MissingPaperGivesNull()
        {
            // P1 was stored without a division value, so looking it up under another division
            // returns null instead of throwing.
            Assert.Null(new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2("other division", "P1", source));
        }
    }
}

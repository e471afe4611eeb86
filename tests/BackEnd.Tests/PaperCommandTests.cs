/*
 * Builds, for each test, a question-bank SQLite file qb.db in the test folder and runs
 * generate-paper on it, so every test starts with the package dir/papers/P1 already written. Some
 * tests inspect the package files directly. Others run page-view or package-item-view against it
 * as a separate BackEnd.exe process. The build-package test also writes a test-run store and puts
 * a copy of qb.db in the data-package cache. The timeline test reads the package inside the test
 * process, after initialising the resource configuration from BackEnd.exe's config.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Resource.Config;
using TelleRio.Biz.Profile;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// generate-paper, page-view, package-item-view and build-package of the start on a
    /// question-bank data package made by hand (paper P1: choice item I1 in section S1 on page PG1,
    /// I2 in S2 on PG2, division P1), run in a folder with the relative paths of BackEnd's App.config.
    /// </summary>
    public class PaperCommandTests : CommandTestBase
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this whole setup, including the
        /// generate-paper run, repeats for every test.
        /// </summary>
        public PaperCommandTests()
        {
            // Every question-bank row is written with division value "P1".
            const string D = "P1";
            // The tables are created first, and the factory then opens the same file.
            CBTQBEmbeddedResource.CreateSQLiteTables(Path.Combine(dir, "qb.db"));
            ICBTQBDAOFactory qb = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(Path.Combine(dir, "qb.db")));
            var setting = new PaperSetting();
            // n = "1" gives section S1 with section set SS1 holding item part I1 bound to item I1;
            // n = "2" gives S2, SS2 and I2.
            foreach (string n in new[] { "1", "2" })
                setting.Structure.Section.Add(new SectionPart { SID = "S" + n, Name = "Section " + n, SectionSet = new List<SectionSetPart> { new SectionSetPart { SID = "SS" + n, Item = new List<ItemPart> { new ItemPart { SID = "I" + n, BoundItemSID = "I" + n } } } } });
            setting.SN.ItemSNBunch = new PaperSettingSNItemSNBunch { Code = "01", Suffix = "." };
            setting.SN.SubItemSNBunch = new PaperSettingSNSubItemSNBunch { Code = "01", Suffix = ")" };
            setting.SN.InteractionSNBunch = new PaperSettingSNInteractionSNBunch { Code = "01", Suffix = "" };
            // generate-paper is later expected to report 2 items and 2 sections for this paper.
            qb.GetCBTQBPaperDAO().InsertPapers(new[] { new CBT_QB_PAPER { SID = "P1", NAME = "Paper one", PAGE_COUNT = 2, SECTION_COUNT = 2, SETTING_XML = setting.Serialize(), DIV_VAL = D } });
            // the paper's display view maps the item families 01 and 02
            qb.GetCBTQBItemFamilyDAO().InsertItemFamilys(new[] {
                new CBT_QB_ITEM_FAMILY { CODE = "01", NAME = "Choice", VIEW_COUNT = 1, DIV_VAL = D, TEMPLATE_SHELL = "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template match='/Item'><div id='item-#ItemSID#'><xsl:value-of select='Body/Head'/></div></xsl:template></xsl:stylesheet>" },
                new CBT_QB_ITEM_FAMILY { CODE = "02", NAME = "Essay", VIEW_COUNT = 1, DIV_VAL = D } });
            qb.GetCBTQBSubItemFamilyDAO().InsertSubItemFamilys(new[] { new CBT_QB_SUBITEM_FAMILY { CODE = "01", NAME = "Choice", DIV_VAL = D } });
            // For each Section/Item the page template writes a p element with id page-item-{SID}
            // and the item's Body/Head. For PG2 this yields the "页 Question 2" paragraph that
            // page-view is checked for.
            qb.GetCBTQBPageFamilyDAO().InsertPageFamilys(new[] { new CBT_QB_PAGE_FAMILY { CODE = "PF", NAME = "List", DIV_VAL = D, TEMPLATE = "<?xml version='1.0' encoding='utf-8'?><xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>"
                + "<xsl:template match='/'><xsl:for-each select='Section/Item'><p id='page-item-{@SID}'>页 <xsl:value-of select='Body/Head'/></p></xsl:for-each></xsl:template></xsl:stylesheet>" } });
            qb.GetCBTQBPaperItemPoolDAO().InsertPaperItemPools(new[] { new CBT_QB_PAPER_ITEM_POOL { SID = "POOL", PAPER_SID = "P1", NAME = "pool", DIV_VAL = D } });
            // For n = "1" the loop writes page PG1 (seq 1, section S1) and item I1 of family 01
            // with body "Question 1". It also writes sub-item SI1 and choice interaction IT1 with
            // choices A and B. Each item is referred to pool POOL.
            foreach (string n in new[] { "1", "2" })
            {
                qb.GetCBTQBPageDAO().InsertPages(new[] { new CBT_QB_PAGE { SID = "PG" + n, FAMILY_CODE = "PF", ZONE_COUNT = 1, SEQ = int.Parse(n), PAPER_SID = "P1", SECTION_SID = "S" + n, DIV_VAL = D } });
                qb.GetCBTQBPoolItemReferDAO().InsertPoolItemRefers(new[] { new CBT_QB_POOL_ITEM_REFER { POOL_SID = "POOL", ITEM_SID = "I" + n, DIV_VAL = D } });
                qb.GetCBTQBItemDAO().InsertItems(new[] { new CBT_QB_ITEM { SID = "I" + n, FAMILY_CODE = "01", CODE = "I" + n, BODY = "Question " + n, SUB_COUNT = 1, FULL_MARKS = 1, DIV_VAL = D } });
                qb.GetCBTQBSubItemDAO().InsertSubItems(new[] { new CBT_QB_SUBITEM { SID = "SI" + n, ITEM_SID = "I" + n, FAMILY_CODE = "01", SEQ = 1, ITEM_VIEW_SEQ = 1, DIV_VAL = D } });
                qb.GetCBTQBInteractionDAO().InsertInteractions(new[] { new CBT_QB_INTERACTION("IT" + n, 1, "SI" + n, D) });
                qb.GetCBTQBChoiceInteractionDAO().InsertChoiceInteractions(new[] { new CBT_QB_CHOICE_INTERACTION { SID = "IT" + n, MAX_CHOICES = 1, COLUMN_COUNT = 1, BODY = "<SimpleChoice SID='A' Fixed='false'>yes</SimpleChoice><SimpleChoice SID='B' Fixed='false'>no</SimpleChoice>", DIV_VAL = D } });
            }
            // a custom timing line over pages 1 to 3 that plays video V1 after 2 s
            qb.GetCBTQBTimingLineDAO().InsertTimingLines(new[] { new CBT_QB_TIMING_LINE("TL", "P1", D) });
            // The custom timing line runs from 1 to 3 under timing line TL.
            qb.GetCBTQBTLCustomDAO().InsertTLCustoms(new[] { new CBT_QB_TL_CUSTOM("TL", "Listening", 1, 3, D) });
            // Resource V1 holds the single byte 7 with extension ".mp4". The timeline test expects
            // a resource named "V1.mp4" holding exactly that byte.
            qb.GetCBTQBPaperResourceDAO().InsertPaperResources(new[] { new CBT_QB_PAPER_RESOURCE("V1", new byte[] { 7 }, ".mp4", "P1", "clip.mp4", DateTime.Now, 1, D) });
            // DELAY_SECONDS 2 is the 2 seconds the timeline test reads back as the resource's
            // delay.
            qb.GetCBTQBPRPlayDAO().InsertPRPlays(new[] { new CBT_QB_PR_PLAY { SID = "V1", DELAY_SECONDS = 2, TIMING_LINE_SID = "TL", DIV_VAL = D } });
            qb.GetCBTQBPRPlayVideoDAO().InsertPRPlayVideos(new[] { new CBT_QB_PR_PLAY_VIDEO("V1", 0, D) });
            // Item resource R1 belongs to item I1, sub-item SI1, and holds two bytes.
            qb.GetCBTQBItemResourceDAO().InsertItemResources(new[] { new CBT_QB_ITEM_RESOURCE { SID = "R1", ITEM_SID = "I1", SUBITEM_SID = "SI1", NAME = "r", TYPE_VALUE = 0, EXTENSION = ".png", DATA = new byte[] { 1, 2 }, SIZE = 2, CREATE_DATE = DateTime.Now, DIV_VAL = D } });

            // the paper package under App.config's lookup folder, where build-package reads it
            Assert.Contains("paper P1 Paper one: 2 items, 2 sections", Run("generate-paper qb.db P1 papers P1"));
        }


        /// <summary>
        /// The items go into the package only encrypted, and each page template loads as the XML its
        /// declaration (utf-8) says.
        /// </summary>
        [Fact]
        public void GeneratePaperWritesEncryptedItemsAndLoadablePageTemplates()
        {
            // The package path is relative to the test folder, matching the "papers P1" arguments
            // of the constructor's generate-paper run.
            string package = Path.Combine(dir, "papers", "P1");
            // The pattern "Item.xml*" would match both Item.xml and Item.xml_cryp. Equality with
            // this one-element array therefore proves that only the encrypted file was written.
            Assert.Equal(new[] { Path.Combine(package, "Items", "I1", "Item.xml_cryp") }, Directory.GetFiles(Path.Combine(package, "Items", "I1"), "Item.xml*"));
            // XmlDocument.Load throws on malformed XML or on content that does not fit its
            // encoding declaration, so completing the loop is the check.
            foreach (string page in new[] { "PG1", "PG2" })
                new XmlDocument().Load(Path.Combine(package, "Pages", page, "PageTemplate.xsl"));
        }

        /// <summary>
        /// The custom timing line covers the paper's two pages (its range ends past them) and plays its
        /// video, written to the package's resources, with its delay.
        /// </summary>
        [Fact]
        public void GeneratePaperWritesTheCustomTimingLineWithItsPlayResource()
        {
            // The timeline is read in this process rather than through Run, so the resource
            // configuration section is initialised here from BackEnd.exe's config first.
            ResourceConfigSection.Init((ResourceConfigSection)ConfigurationManager.OpenExeConfiguration(exe).GetSection(ResourceConfigSection.CONFIG_SECTION_NAME));
            var package = new FSTestingPaperPackageDirectoryInfo(Path.Combine(dir, "papers", "P1"));
            // Assert.Single fails unless the profile holds exactly one timeline, and it returns
            // that timeline.
            Timeline timeline = Assert.Single(ProfileFacade.LoadPaperTimelineFromFile(package.GetPaperTimelineProfilePath()).Timelines);
            Assert.True(timeline.GetPageCount() == 2 && timeline.ContainsPage("PG1") && timeline.ContainsPage("PG2"));
            ITimelineResource video = Assert.Single(timeline.EnumTimelineResources());
            // The name is the resource's SID plus its extension: "V1" + ".mp4".
            Assert.Equal("V1.mp4", video.GetTimelineResourceName());
            Assert.Equal("06", video.GetTimelineResourceFamily().Code);
            Assert.Equal(2, TimeValue.ToTimeSpan(video.GetTimelineResourceDelay()).TotalSeconds);
            // The byte written to the question bank must appear unchanged in the package's
            // resources folder.
            Assert.Equal(new byte[] { 7 }, File.ReadAllBytes(Path.Combine(package.GetResourcesDirPath(), "V1.mp4")));
        }

        [Fact]
        public void PageViewOfARelativeFolderPrintsThatPagesItems()
        {
            // The relative folder resolves against the process's working folder, the test folder.
            // Only PG2's section, S2, contributes items.
            string html = Run("page-view papers/P1 PG2");

            // The XSLT output writes attributes in double quotes, although the template's source
            // uses single ones.
            Assert.Contains("<p id=\"page-item-I2\">页 Question 2</p>", html);
            Assert.DoesNotContain("page-item-I1", html);
        }

        [Fact]
        public void PackageItemViewOfARelativeFolderPrintsTheItem()
        {
            // The family template's #ItemSID# becomes I1 in the id, and Body/Head gives "Question
            // 1".
            Assert.Contains("<div id=\"item-I1\">Question 1</div>", Run("package-item-view papers/P1 I1"));
        }

        /// <summary>
        /// A candidate of testing T1 whose assessment A1 has paper P1; the paper's question-bank data
        /// come from the cache, as a copy of the package it was generated from.
        /// </summary>
        [Fact]
        public void BuildPackageOfAPaperWithItemsWritesThePackage()
        {
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings;
            string At(string key) => Path.Combine(dir, settings[key].Value);
            // The cached question-bank copy is placed under the cache folder, in a folder named
            // for testing T1, and named for paper P1.
            File.Copy(Path.Combine(dir, "qb.db"), Path.Combine(Directory.CreateDirectory(Path.Combine(At("TestingRunQBDataPackageCacheDir"), "T1")).FullName, "P1.db"));
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(At("CBTServerSQLiteFile")))
                template.CopyTo(file);
            // The factory opens the store just copied from the template, which overwrites any
            // earlier file.
            ICBTTRDAOFactory tr = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(At("CBTServerSQLiteFile"));
            DateTime now = DateTime.Now;
            // The testing and assessment are each given dates a day before and a day after now.
            tr.GetCBTTRTestingDAO().InsertTRTesting(new CBT_TR_TESTING("T1", "E1", now, "Testing", "T1", "", 1, now.AddDays(-1), now.AddDays(1), 1));
            tr.GetCBTTRAssessmentDAO().InsertTRAssessment(new CBT_TR_ASSESSMENT("A1", "T1", now, "Assessment", "A1", "", 1, now.AddDays(-1), now.AddDays(1), 60));
            tr.GetCBTTRAssessmentPaperDAO().InsertTRAssessmentPaper(new CBT_TR_ASSESSMENT_PAPER { PAPER = "P1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
            tr.GetCBTTRPaperDAO().InsertTRPaper(new CBT_TR_PAPER { PAPER_SID = "P1", TESTING = "T1", NAME = "Paper one", USING_STATE = 1 });
            // Candidate K1 of testing T1 is the one build-package is asked for, and the next row
            // enrols K1 in assessment A1.
            tr.GetCBTTRCandidateDAO().InsertCandidateWithoutPhotoDataContent(new CBT_TR_CANDIDATE("K1", "T1", "Li", "C1", "ID1", "", "", "", "", 0));
            tr.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT("K1", "A1", "T1", now, 1));

            // "out" resolves inside the test folder, where the next line looks for the package's
            // divide list.
            Assert.Contains("assessment A1: 1 papers, package out", Run("build-package T1 K1 out"));
            Assert.True(File.Exists(Path.Combine(dir, "out", "A1", "A1", "DataPackageDivideList.xml")));
        }
    }
}

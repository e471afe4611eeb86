/*
 * Builds everything a mark run reads inside the test's own folder, then runs BackEnd.exe's mark
 * command and checks the scores it prints. MakePaper supplies a two-item paper. MakeStoresAndPaper
 * writes that paper as a package under the lookup folder. It also fills a test-run SQLite store
 * with assessment A1, paper p1 and two candidates' sittings, recorded by AddCandidate. It then
 * fills the marking store by copying testing and assessment metadata from a scratch central store.
 * Each test calls MakeStoresAndPaper first, because xUnit builds a new instance, and so a new
 * empty folder, for every test. C1 answers "A" to both items and expects 2; C2 answers "A" and "B"
 * and expects 1.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Standard.Extends;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Partition;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace BackEnd.Tests
{
    public class MarkCommandTests : CommandTestBase
    {
        /// <summary>
        /// One section, items i1 and i2 (sub-item si1, interaction iti1, …), each scored 1 when its
        /// interaction's answer equals "A".
        /// </summary>
        private static TRPaper MakePaper()
        {
            // One pool is shared by the structure, every item set and the TRPaper below, so items
            // added to the sets are the ones the paper holds.
            var pool = new ItemPool();
            var paperStruct = new PaperStruct("ps", "结构", pool);
            var entries = new List<KeyValuePair<string, IItemSet>>();
            var paperMark = new PaperMark();
            // For "i1" this gives set "seti1", an item with SID i1, sub-item "si1", interaction
            // "iti1", entry key "isi1" and standard "stdi1". These SIDs must match the response
            // entries in AddCandidate and the ItemStruct SIDs below.
            foreach (string sid in new[] { "i1", "i2" })
            {
                var set = new StaticItemSet("set" + sid, "集", 0, 1);
                var item = new Item("01") { SID = sid, Code = sid };
                // The loop renames whatever sub-items and interactions the new item already holds.
                // Every sub-item gets "s"+sid and every interaction gets "it"+sid.
                foreach (var subItem in item.SubItems)
                {
                    subItem.ItemSID = sid;
                    subItem.SID = "s" + sid;
                    foreach (var interaction in subItem.Interactions) interaction.SID = "it" + sid;
                }
                set.AddItem(item);
                pool.AddItemSet(set);
                entries.Add(new KeyValuePair<string, IItemSet>("is" + sid, set));
                // The standard's own feedback is a zero coefficient. Its one rule gives
                // coefficient 1 when the answer to interaction "it"+sid matches "A" under the
                // string-equal operator. With "B", as C2 answers i2, the item scores 0.
                var standard = new EvaluationMarkStandard("std" + sid, new MarkCoefficientFeedback(MarkCoefficient.Zero));
                standard.MarkRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer("it" + sid, "A"), new StringEqualMatchOperator()));
                var itemMark = new ItemMark(sid);
                itemMark.MarkStandards.Add(standard);
                paperMark.ItemMarks.Add(itemMark);
            }
            // Both items sit in one partition group of one section. The ItemStructs "isi1" and
            // "isi2" use the same keys as the group's entries ("is"+sid).
            var section = new SectionStruct("sec1", "节1", paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { new PartitionItemGroup("g1", "组", entries) }));
            section.AddChildStruct(new ItemStruct("isi1", "题", section));
            section.AddChildStruct(new ItemStruct("isi2", "题", section));
            paperStruct.AddChildStruct(section);
            // The SID "p1" must match CURRENT_PAPER, CBT_TR_PAPER.PAPER_SID and the "paper p1"
            // text the tests expect in the output. The remaining parts are left at their defaults.
            return new TRPaper("p1", "卷一", DateTime.Now, pool)
            {
                PaperStruct = paperStruct,
                PaperPage = new PaperPage(),
                PaperTiming = new PaperTiming(),
                PaperTimeline = new PaperTimeline(),
                PaperRelation = new PaperRelation(new SectionPageRelation()),
                PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("01", "."), new SubItemSNPattern("01", ")", true), new InteractionSNPattern("01", "", true))),
                PaperMark = paperMark,
                PaperItem = new PaperItem(),
                PaperDisplayView = new PaperDisplayView(new HtmlDisplayViewSetting(), new PaperItemDisplayView(), new PaperPageDisplayView()),
                PaperUISectionSheet = new PaperUISectionSheet(),
            };
        }

        /// <summary>
        /// A candidate who sat paper p1 once and answered i1 and i2 with the given choices.
        /// </summary>
        private static void AddCandidate(ICBTTRDAOFactory f, TRPaper paper, string sid, string answer1, string answer2)
        {
            // Every row carries testing "T1", and the candidate's SID is appended to the test
            // code, so C1 and C2 get different codes.
            f.GetCBTTRCandidateDAO().InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = sid, TESTING = "T1", TEST_CODE = "26110100000000" + sid, ATTR_VALS_REGION = "1101" });
            f.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = sid, ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
            // The sid-derived keys chain the rows: session "S"+sid owns apply-assessment "AA"+sid.
            // For C1 these are SC1, AAC1 and AAPC1.
            f.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION { SID = "S" + sid, CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = sid, TESTING = "T1" });
            f.GetCBTTRApplyAssessmentDAO().InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA" + sid, OWNER = "S" + sid, ASSESSMENT = "A1", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });
            // The process row points the sitting at paper p1 and at its apply-assessment-paper row
            // "AAP"+sid, which the next line inserts.
            f.GetCBTTRApplyAssessmentDAO().UpdateApplyAssessmentProcess(new CBT_TR_APPLY_ASSESSMENT_PROCESS { APPLY_ASSESSMENT = "AA" + sid, CURRENT_PAPER = "p1", CURRENT_APPLY_ASSESSMENT_PAPER = "AAP" + sid });
            f.GetCBTTRApplyAssessmentPaperDAO().InsertApplyAssessmentPaper(new CBT_TR_APPLY_ASSESSMENT_PAPER("AAP" + sid, "AA" + sid, "p1", "T1"));
            // The paper is extracted again for each candidate. Each sitting's own extract result
            // and an empty preprocess result are saved under its AAP key.
            TRPaper.ExtractPaper(paper, new TRPaperExtractor(paper), out TRPaperExtractResult extractResult);
            new CBTTRAAPExtractResultServiceImp(f).SaveApplyAssessmentPaperExtractResult("AAP" + sid, extractResult, new TRPaperExtractResult.ExtInfo());
            new CBTTRAAPPreprocessResultServiceImp(f).SaveApplyAssessmentPaperPreprocessResult("AAP" + sid, new TRPaperPreprocessResult("p1"));
            // One response on page PG1 holds both answers. Its entries name i1/si1/iti1 and
            // i2/si2/iti2, which are the SIDs MakePaper gave the items. Each answer string is
            // passed twice.
            PageResponse response = PageResponse.MakeWithStatUsage("R" + sid, "PG1", 3f, DateTime.Now, "submit");
            response.AddPageResponseEntry(new PageResponseEntry("i1", "si1", "iti1", new PageResponseAnswer(answer1, answer1, "")));
            response.AddPageResponseEntry(new PageResponseEntry("i2", "si2", "iti2", new PageResponseAnswer(answer2, answer2, "")));
            f.GetCBTTRAAPPageDAO().InsertAAPPage(new CBT_TR_AAP_PAGE("AAP" + sid, "PG1", 1, 0f, null));
            new CBTTRAAPPageResponseServiceImp(f).AddPageResponse("AAP" + sid, response);
        }

        /// <summary>
        /// Stores and a paper package made by hand, at the paths of BackEnd's App.config (relative to the
        /// working folder): C1 answers both items right, C2 one.
        /// The answers are saved through 007's page-response service, which sets the page's final response.
        /// </summary>
        private void MakeStoresAndPaper()
        {
            // This opens BackEnd.exe's configuration, not the test host's, so the DES key and the
            // store paths are the ones the command itself will use.
            KeyValueConfigurationCollection settings = ConfigurationManager.OpenExeConfiguration(exe).AppSettings.Settings;
            // The process-wide DES key and IV are set from that configuration before any answer is
            // stored. The candidate-stats test relies on BackEnd reading the stored answers with
            // the same key.
            TelleRio.Support.Functions.Security.DES.DefaultKey = settings["AnswerDESKey"].Value;
            TelleRio.Support.Functions.Security.DES.DefaultIV = settings["AnswerDESIV"].Value;
            // A relative value such as "x.db" becomes dir/x.db. Path.Combine returns the value
            // unchanged when it is absolute, so such a setting would escape the test folder.
            string At(string key) => Path.Combine(dir, settings[key].Value);

            // the paper package under the lookup folder, as build-package reads it
            TRPaper paper = MakePaper();
            // The package folder is named after the paper's SID, giving lookup-folder/p1.
            string paperDir = Directory.CreateDirectory(Path.Combine(At("TestingRunPaperLookupDir"), paper.SID)).FullName;
            var info = new FSTestingPaperPackageDirectoryInfo(paperDir);
            // The package's sub-folders are created empty before the paper is saved into the
            // folder.
            foreach (string sub in new[] { Path.Combine(paperDir, "Profiles"), info.GetResourcesDirPath(), info.GetDisplayViewsDirPath(), info.GetLibrariesDirPath() })
                Directory.CreateDirectory(sub);
            TRPaper.SaveToFSDirectory(paper, paperDir);
            // Each item is written as plain UTF-8 Item.xml in its own item folder. This differs
            // from generate-paper, whose items PaperCommandTests checks are only encrypted.
            foreach (Item item in paper.ItemPool.GetAllItems())
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(info.GetItemDirPath(item.SID)).FullName, "Item.xml"), new ItemSerializer().Serialize(item), System.Text.Encoding.UTF8);

            // the test-run store: the testing's assessment, its paper and two candidates' sittings
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(At("CBTServerSQLiteFile")))
                template.CopyTo(file);
            // The factory opens the file the template was just copied into. File.Create overwrites
            // any earlier file, so each run starts from the bare template.
            ICBTTRDAOFactory tr = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(At("CBTServerSQLiteFile"));
            // Assessment A1 of testing T1, with paper p1, is what "mark T1 A1" selects.
            tr.GetCBTTRAssessmentDAO().InsertTRAssessment(new CBT_TR_ASSESSMENT { ASSESSMENT_SID = "A1", TESTING = "T1", NAME = "A", CODE = "A", USING_STATE = 1, TIMING_MAX_DURATION = 90f });
            tr.GetCBTTRAssessmentDAO().UpdateTRAssessmentSetting(new CBT_TR_ASSESSMENT_SETTING { ASSESSMENT_SID = "A1", TESTING = "T1" });
            tr.GetCBTTRAssessmentPaperDAO().InsertTRAssessmentPaper(new CBT_TR_ASSESSMENT_PAPER { PAPER = "p1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
            tr.GetCBTTRPaperDAO().InsertTRPaper(new CBT_TR_PAPER { PAPER_SID = "p1", TESTING = "T1", NAME = "卷一", USING_STATE = 1 });
            // C1 answers "A" and "A", which gives 1 + 1 = 2. C2 answers "A" and "B", which gives 1
            // + 0 = 1.
            AddCandidate(tr, paper, "C1", "A", "A");
            AddCandidate(tr, paper, "C2", "A", "B");

            // the marking store gets its testing and assessment by the metadata copy from a central store
            string central = Path.Combine(dir, "central.db");
            // Both SQLite files get the marking tables. The central file exists only as the source
            // of the metadata copy below.
            NCRECBMEmbeddedResource.CreateSQLiteTables(central);
            NCRECBMEmbeddedResource.CreateSQLiteTables(At("CBMMarkingSQLiteFile"));
            var centralFactory = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(central));
            // Testing T1 is linked to test-run testing T1, and assessment A1 is linked to test-run
            // assessment A1 under testing T1. These links tie the marking store to the rows
            // written above.
            centralFactory.GetCBMMarkingTestingDAO().InsertMarkingTesting(new WELSAVIO_CBM_MARKING_TESTING { SID = "T1", NAME = "T", CODE = "T", TR_TESTING_SID = "T1" });
            centralFactory.GetCBMMarkingAssessmentDAO().InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A1", NAME = "A", CODE = "A", TR_ASSESSMENT_SID = "A1", MK_TESTING = "T1" });
            // The testing and assessment reach the marking store only through this copy from
            // central.
            new NCRECBMMKMetadataService().TransferMarkMetadataByAll(centralFactory, new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(At("CBMMarkingSQLiteFile"))));
        }


        /// <summary>
        /// The start's mark command.
        /// </summary>
        [Fact]
        public void MarkPrintsTheScoreOfEachCandidate()
        {
            MakeStoresAndPaper();

            // The arguments are the testing and then the assessment. Run already fails the test on
            // a non-zero exit code, so only the output is checked here.
            string output = Run("mark T1 A1");

            Assert.Contains("C1\tpaper p1\tscore 2", output);
            Assert.Contains("C2\tpaper p1\tscore 1", output);
            // The count covers both candidates inserted by AddCandidate.
            Assert.Contains("candidates marked: 2", output);
        }

        /// <summary>
        /// candidate-stats of a marked candidate (its stored answers are read with App.config's
        /// DES key) prints a line per question with its score.
        /// </summary>
        [Fact]
        public void CandidateStatsPrintsEachQuestionOfAMarkedCandidate()
        {
            MakeStoresAndPaper();
            // candidate-stats reports stored marks, so mark must run first in the same folder.
            Run("mark T1 A1");

            string output = Run("candidate-stats C2 A1 T1 E1 papers");

            Assert.Contains("paper p1", output);
            // One question line shows 1 and another shows 0. This matches C2's "A" for i1 and "B"
            // for i2.
            Assert.Contains("已评分\t1\t", output);
            Assert.Contains("已评分\t0\t", output);
            // The totals are 2 questions and score 1 = 1 + 0. One question counts as scored and
            // one as not scored.
            Assert.Contains("questions 2, scored 1, not scored 1, score 1", output);
        }
    }
}

/*
 * Tests the candidate statistics service over two SQLite files: a marking store made from the CBM
 * tables, and a testing-run store copied from the CBT template. The constructor prepares both
 * files and their factories. MakeService wires the service to those factories and to one in-memory
 * assessment cache. The second fact builds a two-item paper in memory, records one candidate's
 * answers in the testing-run store, marks them into the marking store, then reads the statistics
 * back. Dispose deletes both files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TALVEVEX.WELSAVIO.CBT.Stating.Services.Imp;
using TelleRio.Biz.Model.Mark;
using TelleRio.Biz.Model.Mark.Answer.Extends;
using TelleRio.Biz.Model.Mark.Coefficient;
using TelleRio.Biz.Model.Mark.Feedback.Extends;
using TelleRio.Biz.Model.Mark.Rule.Extends;
using TelleRio.Biz.Model.Mark.Standard.Extends;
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
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.Adaption;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.Support.Specification.Operator.Match.Extends;
using Xunit;
using static TelleRio.Biz.DataField.UsingState;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Tests
{
    public class CandidateStatsServiceTests : IDisposable
    {
        /// <summary>
        /// Each instance gets new marking and testing-run file names, so facts never share stores.
        /// </summary>
        private readonly string mk = Path.Combine(Path.GetTempPath(), "st_mk_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string tr = Path.Combine(Path.GetTempPath(), "st_tr_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly ICBTTRDAOFactory trFactory;
        private readonly EntLibSQLiteNCRECBMMKDAOFactory mkFactory;
        /// <summary>
        /// The cache is a field because the assessment saved to it in a fact must be the one seen
        /// by the services MakeService builds.
        /// </summary>
        private readonly ITRAssessmentCacheService cache = new CBTTRAssessmentCacheService();

        public CandidateStatsServiceTests()
        {
            NCRECBMEmbeddedResource.CreateSQLiteTables(mk);
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(tr))
                template.CopyTo(file);
            // The testing-run factory is made from the copied template file; the marking factory
            // uses a connection string over the CBM file.
            trFactory = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(tr);
            mkFactory = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(mk));
        }

        public void Dispose()
        {
            File.Delete(mk);
            File.Delete(tr);
        }

        private NCRESTCandidateSNStatServiceImp MakeService()
        {
            // Every service here shares the same two factories, and the assessment service shares
            // the cache too. Rows written through the factories and the cached paper are therefore
            // all visible to the statistics service.
            return new NCRESTCandidateSNStatServiceImp(trFactory, mkFactory,
                new NCREMKTRAssessmentServiceImp(trFactory, cache, TRPaperLookupDirectoryRegistry.GetInstance()),
                new CBTTRAAPPageResponseServiceImp(trFactory), new CBTTRAAPPageFlagServiceImp(trFactory), new CBTTRPreprocessServiceImp(trFactory),
                new CBTTRAAPPreprocessResultServiceImp(trFactory), new CBTTRAAPExtractResultServiceImp(trFactory), new NCREMKTRDirectoryServiceImp());
        }

        /// <summary>
        /// Candidate statistics as the start joins them, over empty SQLite stores: a candidate without marked papers has no statistics.
        /// </summary>
        [Fact]
        public void A_candidate_without_marked_papers_gets_no_paper_statistics()
        {
            // With both stores empty the result is an empty collection, not null.
            Assert.Empty(MakeService().LoadCandidatePaperSNStats("C1", "A1", "T1", "E1"));
        }

        /// <summary>
        /// Candidate statistics of a stored marked paper (marked as the start's mark command does): items i1 and i2 score 1
        /// when answered "A"; C1 answered A and B, so both questions are answered and score 1 and 0.
        /// </summary>
        [Fact]
        public void A_marked_paper_gives_each_question_its_answer_state_and_score()
        {
            // Sets the static DES defaults before any marking code runs. Being static, they stay
            // set for the rest of the test process.
            TelleRio.Support.Functions.Security.DES.DefaultKey = "k3y0f8ch";
            TelleRio.Support.Functions.Security.DES.DefaultIV = "1v0f8chr";
            var pool = new ItemPool();
            var entries = new List<KeyValuePair<string, IItemSet>>();
            var paperMark = new PaperMark();
            var response = PageResponse.MakeWithStatUsage("R1", "PG1", 3f, DateTime.Now, "submit");
            // Two items are answered: i1 with "A" and i2 with "B".
            foreach (var answer in new[] { new { Item = "i1", Text = "A" }, new { Item = "i2", Text = "B" } })
            {
                var item = new Item("01") { SID = answer.Item, Code = answer.Item };
                // The sub-items carry the item SID, so the response entries below can name the
                // item and its first sub-item together.
                foreach (var subItem in item.SubItems) subItem.ItemSID = answer.Item;
                // Single throws unless the item has exactly one interaction. The marking rule and
                // the response both refer to that interaction.
                string interaction = item.GetInteractions().Single().SID;
                // Each item gets its own static set. The set goes into the pool and, under key
                // "is" plus the item SID, into the section's partition group.
                var set = new StaticItemSet("set" + answer.Item, "集", 0, 1);
                set.AddItem(item);
                pool.AddItemSet(set);
                entries.Add(new KeyValuePair<string, IItemSet>("is" + answer.Item, set));
                // The standard's default feedback is coefficient zero. The rule raises it to one
                // only when the answer on the interaction equals "A", so i1 scores 1 and i2 scores
                // 0.
                var standard = new EvaluationMarkStandard("std" + answer.Item, new MarkCoefficientFeedback(MarkCoefficient.Zero));
                standard.MarkRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer(interaction, "A"), new StringEqualMatchOperator()));
                var itemMark = new ItemMark(answer.Item);
                itemMark.MarkStandards.Add(standard);
                paperMark.ItemMarks.Add(itemMark);
                response.AddPageResponseEntry(new PageResponseEntry(answer.Item, item.SubItems.First().SID, interaction, new PageResponseAnswer(answer.Text, answer.Text, "")));
            }
            var paperStruct = new PaperStruct("ps", "结构", pool);
            // One section holds a single partition group with both sets. The two item structs
            // below give the section its two questions.
            var section = new SectionStruct("sec1", "节1", paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { new PartitionItemGroup("g1", "组", entries) }));
            section.AddChildStruct(new ItemStruct("isi1", "题", section));
            section.AddChildStruct(new ItemStruct("isi2", "题", section));
            paperStruct.AddChildStruct(section);
            // Every part of the paper is set, most of them to empty defaults, with a serial-number
            // pattern for items, sub-items and interactions.
            var paper = new TRPaper("p1", "卷一", DateTime.Now, pool)
            {
                PaperStruct = paperStruct, PaperMark = paperMark, PaperPage = new PaperPage(), PaperTiming = new PaperTiming(), PaperTimeline = new PaperTimeline(),
                PaperRelation = new PaperRelation(new SectionPageRelation()), PaperItem = new PaperItem(), PaperUISectionSheet = new PaperUISectionSheet(),
                PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("01", "."), new SubItemSNPattern("01", ")", true), new InteractionSNPattern("01", "", true))),
                PaperDisplayView = new PaperDisplayView(new HtmlDisplayViewSetting(), new PaperItemDisplayView(), new PaperPageDisplayView()),
            };
            // The assessment is in use with an open window from DateTime.MinValue to
            // DateTime.MaxValue.
            var assessment = new TRAssessment("A1", DateTime.Now, "A", "A", UsingStateValue.Using, DateTime.MinValue, DateTime.MaxValue, TimeValue.Zero);
            assessment.Papers.Add(paper);
            // The paper exists only in this cache under testing T1, so the services find it here
            // rather than in either database.
            cache.SaveAssessment("T1", assessment);

            // The marking testing and marking assessment point back to testing-run SIDs T1 and A1,
            // which link the two stores.
            mkFactory.GetCBMMarkingTestingDAO().InsertMarkingTesting(new WELSAVIO_CBM_MARKING_TESTING { SID = "T1", NAME = "T", CODE = "T", TR_TESTING_SID = "T1" });
            mkFactory.GetCBMMarkingAssessmentDAO().InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A1", NAME = "A", CODE = "A", TR_ASSESSMENT_SID = "A1", MK_TESTING = "T1" });
            // The testing-run chain runs from candidate C1 through session S1 and apply assessment
            // AA1 to apply-assessment paper AAP1 for paper p1. Each row names the previous one.
            trFactory.GetCBTTRCandidateDAO().InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = "C1", TESTING = "T1", TEST_CODE = "2611010000000001", ATTR_VALS_REGION = "1101" });
            trFactory.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = "C1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
            trFactory.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION { SID = "S1", CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = "C1", TESTING = "T1" });
            trFactory.GetCBTTRApplyAssessmentDAO().InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA1", OWNER = "S1", ASSESSMENT = "A1", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });
            trFactory.GetCBTTRApplyAssessmentDAO().UpdateApplyAssessmentProcess(new CBT_TR_APPLY_ASSESSMENT_PROCESS { APPLY_ASSESSMENT = "AA1", CURRENT_PAPER = "p1", CURRENT_APPLY_ASSESSMENT_PAPER = "AAP1" });
            trFactory.GetCBTTRApplyAssessmentPaperDAO().InsertApplyAssessmentPaper(new CBT_TR_APPLY_ASSESSMENT_PAPER("AAP1", "AA1", "p1", "T1"));
            // The paper is extracted and the result saved for AAP1, together with an empty
            // preprocess result.
            TRPaper.ExtractPaper(paper, new TRPaperExtractor(paper), out TRPaperExtractResult extractResult);
            new CBTTRAAPExtractResultServiceImp(trFactory).SaveApplyAssessmentPaperExtractResult("AAP1", extractResult, new TRPaperExtractResult.ExtInfo());
            new CBTTRAAPPreprocessResultServiceImp(trFactory).SaveApplyAssessmentPaperPreprocessResult("AAP1", new TRPaperPreprocessResult("p1"));
            // Response R1 and its entries are stored, and page PG1 of AAP1 is created.
            trFactory.GetCBTTRAAPPageResponseDAO().InsertPageResponse(CBTTRAAPPageResponseFactory.MakeEntiryFromPageResponse(response, "AAP1"));
            foreach (CBT_TR_AAP_PAGE_RESPONSE_ENTRY entry in CBTTRAAPPageResponseFactory.MakeEntitiesFromPageResponseEntries(response.EnumPageResponseEntries(), response))
                trFactory.GetCBTTRAAPPageResponseEntryDAO().InsertPageResponseEntry(entry);
            trFactory.GetCBTTRAAPPageDAO().InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "PG1", 1, 0f, null));
            // R1 is recorded as the page's final response.
            trFactory.GetCBTTRAAPPageDAO().UpdateAAPPageResponseFinalByAAPAndPage("AAP1", "PG1", "R1");

            var mkPaper = new NCREMKPaper("p1", "T1", "p1");
            new NCREMKPaperServiceImp(mkFactory).SaveMKPaper(mkPaper);
            // The marking paper p1 gets units generated from the same in-memory paper.
            new NCREMKPaperServiceImp(mkFactory).AddMKPaperUnits(mkPaper, new NCREMKUnitsGenerateServiceImp().GenerateMarkingUnits(paper));
            // The candidates of A1 are read from the testing-run store. Their results are
            // generated against the marking testing and assessment, then saved to the marking
            // store.
            var candidates = new NCREMKCandidateServiceImp(trFactory, mkFactory).GetMKCandidatesByTRAssessmentSID("T1", "A1");
            new NCREMKCandidatePaperResultServiceImp(mkFactory).AddMKCandidatePaperResults(new NCREMKResultGenerateServiceImp(trFactory, mkFactory, cache, TRPaperLookupDirectoryRegistry.GetInstance())
                .GenerateMKResults(candidates, new NCREMKTestingServiceImp(mkFactory).GetMKTestingByTRTestingSID("T1"), new NCREMKAssessmentServiceImp(mkFactory).GetMKAssessmentsByTRAssessmentSID("A1")));

            // Single shows the candidate has exactly one paper's statistics after marking.
            var stats = MakeService().LoadCandidatePaperSNStats("C1", "A1", "T1", "E1").Single().StatEntries;

            Assert.All(stats, e => Assert.Equal(ResponseAnswerState.StateValue.Completed, e.CBT_TR_RPAnswerState));
            // The entries follow the item order i1, i2, giving scores 1 and 0; their sum is 1.
            Assert.Equal(new[] { 1f, 0f }, stats.Select(e => e.CBT_MK_Score));
            Assert.Equal(1f, stats.GetStatResult().ScoreSum);
        }
    }
}

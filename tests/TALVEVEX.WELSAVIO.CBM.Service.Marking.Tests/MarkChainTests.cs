using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.Entity;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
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
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Entity;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.DAL.Adaption;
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

namespace TALVEVEX.WELSAVIO.CBM.Service.Marking.Tests
{
    public class MarkChainTests : IDisposable
    {
        private readonly string mk = Path.Combine(Path.GetTempPath(), "mark_mk_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string tr = Path.Combine(Path.GetTempPath(), "mark_tr_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            File.Delete(mk);
            File.Delete(tr);
        }

        /// <summary>
        /// One section, items i1 and i2, each scored 1 when its interaction's answer equals "A" (string rule).
        /// </summary>
        private static TRPaper MakePaper()
        {
            var pool = new ItemPool();
            var paperStruct = new PaperStruct("ps", "结构", pool);
            var entries = new List<KeyValuePair<string, IItemSet>>();
            var paperMark = new PaperMark();
            foreach (string sid in new[] { "i1", "i2" })
            {
                var set = new StaticItemSet("set" + sid, "集", 0, 1);
                set.AddItem(new Item("01") { SID = sid, Code = sid });
                pool.AddItemSet(set);
                entries.Add(new KeyValuePair<string, IItemSet>("is" + sid, set));
                var standard = new EvaluationMarkStandard("std" + sid, new MarkCoefficientFeedback(MarkCoefficient.Zero));
                standard.MarkRules.Add(new SimpleMarkCoefficientRule(new MarkCoefficientFeedback(MarkCoefficient.Make(1)), new StringMarkAnswer("it" + sid, "A"), new StringEqualMatchOperator()));
                var itemMark = new ItemMark(sid);
                itemMark.MarkStandards.Add(standard);
                paperMark.ItemMarks.Add(itemMark);
            }
            var section = new SectionStruct("sec1", "节1", paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { new PartitionItemGroup("g1", "组", entries) }));
            section.AddChildStruct(new ItemStruct("isi1", "题", section));
            section.AddChildStruct(new ItemStruct("isi2", "题", section));
            paperStruct.AddChildStruct(section);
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
        /// Jobs 1 and 6–8 as the start's mark command chains them: units from the paper, the candidate's
        /// answers from the test-run store, marked and stored: one right answer and one wrong give 1.
        /// </summary>
        [Fact]
        public void CandidateIsMarkedFromTheTestRunStore()
        {
            TelleRio.Support.Functions.Security.DES.DefaultKey = "k3y0f8ch";
            TelleRio.Support.Functions.Security.DES.DefaultIV = "1v0f8chr";
            NCRECBMEmbeddedResource.CreateSQLiteTables(mk);
            var mkFactory = new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(mk));
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(tr))
                template.CopyTo(file);
            var trFactory = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(tr);
            mkFactory.GetCBMMarkingTestingDAO().InsertMarkingTesting(new WELSAVIO_CBM_MARKING_TESTING { SID = "T1", NAME = "T", CODE = "T", TR_TESTING_SID = "T1" });
            mkFactory.GetCBMMarkingAssessmentDAO().InsertMarkingAssessment(new WELSAVIO_CBM_MARKING_ASSESSMENT { SID = "A1", NAME = "A", CODE = "A", TR_ASSESSMENT_SID = "A1", MK_TESTING = "T1" });

            TRPaper paper = MakePaper();
            var assessment = new TRAssessment("A1", DateTime.Now, "A", "A", UsingStateValue.Using, DateTime.MinValue, DateTime.MaxValue, TimeValue.Zero);
            assessment.Papers.Add(paper);
            var cache = new CBTTRAssessmentCacheService();
            cache.SaveAssessment("T1", assessment);

            trFactory.GetCBTTRCandidateDAO().InsertCandidate(new CBT_TR_CANDIDATE { CANDIDATE_SID = "C1", TESTING = "T1", TEST_CODE = "2611010000000001", ATTR_VALS_REGION = "1101" });
            trFactory.GetCBTTRCandidateAssessmentDAO().InsertCandidateAssessment(new CBT_TR_CANDIDATE_ASSESSMENT { CANDIDATE = "C1", ASSESSMENT = "A1", TESTING = "T1", USING_STATE = 1 });
            trFactory.GetCBTTRSessionDAO().InsertSession(new CBT_TR_SESSION { SID = "S1", CREATE_TIME = DateTime.Now, CREATE_ACCOUNT = "C1", TESTING = "T1" });
            trFactory.GetCBTTRApplyAssessmentDAO().InsertApplyAssessment(new CBT_TR_APPLY_ASSESSMENT { SID = "AA1", OWNER = "S1", ASSESSMENT = "A1", TIMING_MAX_DURATION = 90f, USING_STATE = 1, TESTING = "T1" });
            trFactory.GetCBTTRApplyAssessmentDAO().UpdateApplyAssessmentProcess(new CBT_TR_APPLY_ASSESSMENT_PROCESS { APPLY_ASSESSMENT = "AA1", CURRENT_PAPER = "p1", CURRENT_APPLY_ASSESSMENT_PAPER = "AAP1" });
            trFactory.GetCBTTRApplyAssessmentPaperDAO().InsertApplyAssessmentPaper(new CBT_TR_APPLY_ASSESSMENT_PAPER("AAP1", "AA1", "p1", "T1"));
            TRPaper.ExtractPaper(paper, new TRPaperExtractor(paper), out TRPaperExtractResult extractResult);
            new CBTTRAAPExtractResultServiceImp(trFactory).SaveApplyAssessmentPaperExtractResult("AAP1", extractResult, new TRPaperExtractResult.ExtInfo());
            new CBTTRAAPPreprocessResultServiceImp(trFactory).SaveApplyAssessmentPaperPreprocessResult("AAP1", new TRPaperPreprocessResult("p1"));
            PageResponse response = PageResponse.MakeWithStatUsage("R1", "PG1", 3f, DateTime.Now, "submit");
            response.AddPageResponseEntry(new PageResponseEntry("i1", "si1", "iti1", new PageResponseAnswer("A", "a", "")));
            response.AddPageResponseEntry(new PageResponseEntry("i2", "si2", "iti2", new PageResponseAnswer("B", "b", "")));
            trFactory.GetCBTTRAAPPageResponseDAO().InsertPageResponse(CBTTRAAPPageResponseFactory.MakeEntiryFromPageResponse(response, "AAP1"));
            foreach (CBT_TR_AAP_PAGE_RESPONSE_ENTRY entry in CBTTRAAPPageResponseFactory.MakeEntitiesFromPageResponseEntries(response.EnumPageResponseEntries(), response))
                trFactory.GetCBTTRAAPPageResponseEntryDAO().InsertPageResponseEntry(entry);
            trFactory.GetCBTTRAAPPageDAO().InsertAAPPage(new CBT_TR_AAP_PAGE("AAP1", "PG1", 1, 0f, null));
            trFactory.GetCBTTRAAPPageDAO().UpdateAAPPageResponseFinalByAAPAndPage("AAP1", "PG1", "R1");

            // the chain of the start's mark command
            ITRPaperLookupPathCollection lookup = TRPaperLookupDirectoryRegistry.GetInstance();
            var paperService = new NCREMKPaperServiceImp(mkFactory);
            foreach (TRPaper trPaper in new NCREMKTRAssessmentServiceImp(trFactory, cache, lookup).GetAssessmentBySID("T1", "A1").Papers)
            {
                var mkPaper = new NCREMKPaper(trPaper.SID, "T1", trPaper.SID);
                paperService.DeleteMKPaperUnitsByMKPaperSID(mkPaper.SID);
                paperService.SaveMKPaper(mkPaper);
                paperService.AddMKPaperUnits(mkPaper, new NCREMKUnitsGenerateServiceImp().GenerateMarkingUnits(trPaper));
            }
            NCREMKTesting mkTesting = new NCREMKTestingServiceImp(mkFactory).GetMKTestingByTRTestingSID("T1");
            NCREMKAssessment mkAssessment = new NCREMKAssessmentServiceImp(mkFactory).GetMKAssessmentsByTRAssessmentSID("A1");
            var candidates = new NCREMKCandidateServiceImp(trFactory, mkFactory).GetMKCandidatesByTRAssessmentSID("T1", "A1");
            var results = new NCREMKResultGenerateServiceImp(trFactory, mkFactory, cache, lookup).GenerateMKResults(candidates, mkTesting, mkAssessment);
            var resultService = new NCREMKCandidatePaperResultServiceImp(mkFactory);
            resultService.RemoveMKCandidatePaperResultsByMKAssessmentSID("T1", "A1");
            resultService.AddMKCandidatePaperResults(results);

            Assert.Equal(1f, results.Single().Emfs);
            Assert.True(resultService.ExistsMKCandidatePaperResultsByMKCandidateSID("C1", "A1", "T1"));
        }
    }
}

/*
 * 031 marking services over the marking store of App.config (CBMMarkingSQLiteFile, made from 030's
 * SQLite tables when missing): query the stored results of an assessment and compute and save
 * their topic numbers; mark an assessment's candidates from the test-run store.
 */
using System;
using System.Configuration;
using System.Linq;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Inf;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// Each call reads CBMMarkingSQLiteFile and runs 030's CreateSQLiteTables on it, so the
        /// store is prepared before the factory opens it. Each command here calls this once.
        /// </summary>
        private static INCRECBMMKDAOFactory MakeMarkingDAOFactory()
        {
            string file = ConfigurationManager.AppSettings["CBMMarkingSQLiteFile"];
            NCRECBMEmbeddedResource.CreateSQLiteTables(file);
            return new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
        }

        /// <summary>
        /// results &lt;testing SID&gt; &lt;assessment SID&gt; &lt;province code&gt;: one line per stored paper result.
        /// </summary>
        private static int MarkingResults(string[] args)
        {
            // The marking store is the only source, and nothing is recomputed.
            var service = new NCREMKCandidatePaperResultServiceImp(MakeMarkingDAOFactory());
            // The four nulls leave the service's further filters unset. Cast plus ToList gives a
            // concrete list, so the count printed after the loop does not enumerate the query
            // again.
            var results = service.GetMKCandidatePaperResultsByProvince(args[0], args[1], args[2], null, null, null, null).Cast<NCREMKCandidatePaperResult>().ToList();
            foreach (NCREMKCandidatePaperResult result in results)
                Console.WriteLine("{0}\tassessment code {1}\tsittings {2}\tscore {3}\ttopic no {4}", result.SID, result.AssessmentCode, result.Dlcs, result.Emfs, result.TopicNo);
            Console.WriteLine("results: {0}", results.Count);
            return 0;
        }

        /// <summary>
        /// topic-no &lt;testing SID&gt; &lt;province code&gt; &lt;assessment code&gt;...: compute and save the topic numbers.
        /// </summary>
        private static int MarkingTopicNo(string[] args)
        {
            INCRECBMMKDAOFactory factory = MakeMarkingDAOFactory();
            var service = new NCRECBMMKTopicNoService();
            // The province args[1] is paired with every assessment code from args[2] on. For
            // example, "T1 11 A B" yields (11, A) and (11, B) for testing T1, and with no codes
            // the sequence is empty.
            var entries = service.GenerateTopicNoByProvinceAndAssessnemts(factory,
                args.Skip(2).Select(code => new NCRECBMMKTopicNoService.ProvinceAssessment { Province = args[1], Assessment = code }), args[0]);
            // Entries are saved before they are printed, so the output shows what was stored.
            service.SaveTopicNoEntries(factory, entries);
            foreach (var entry in entries)
                Console.WriteLine("{0}\t{1}", entry.MKCPRID, entry.TopicNo);
            Console.WriteLine("topic numbers saved: {0}", entries.Count);
            return 0;
        }

        /// <summary>
        /// mark &lt;testing SID&gt; &lt;assessment SID&gt;: generate the marking units of the assessment's papers (packages
        /// under TestingRunPaperLookupDir), mark its candidates from the test-run store (CBTServer), store the results
        /// and print each score.
        /// </summary>
        private static int MarkingMark(string[] args)
        {
            // "config" selects the test-run store named by App.config, either the SQLite file or
            // MSSQL.
            ICBTTRDAOFactory trFactory = MakeTRDAOFactory("config");
            INCRECBMMKDAOFactory mkFactory = MakeMarkingDAOFactory();
            string testingSID = args[0], assessmentSID = args[1];
            // This one cache is shared by the assessment service and the result generator below.
            ITRAssessmentCacheService assessmentCache = new CBTTRAssessmentCacheService();
            // The full path of TestingRunPaperLookupDir is registered with the singleton registry,
            // and that same registry serves as the lookup for both services.
            TRPaperLookupDirectoryRegistry.GetInstance().AddDirPath(System.IO.Path.GetFullPath(ConfigurationManager.AppSettings["TestingRunPaperLookupDir"]));
            ITRPaperLookupPathCollection lookup = TRPaperLookupDirectoryRegistry.GetInstance();
            var paperService = new NCREMKPaperServiceImp(mkFactory);
            // For each paper of the assessment, the paper's old units are deleted before the paper
            // is saved and new units are added. Re-running the command therefore replaces the
            // units instead of adding to them. The TR paper SID is used both as the marking
            // paper's SID and as its third argument.
            foreach (TRPaper trPaper in new NCREMKTRAssessmentServiceImp(trFactory, assessmentCache, lookup).GetAssessmentBySID(testingSID, assessmentSID).Papers)
            {
                var mkPaper = new NCREMKPaper(trPaper.SID, testingSID, trPaper.SID);
                paperService.DeleteMKPaperUnitsByMKPaperSID(mkPaper.SID);
                paperService.SaveMKPaper(mkPaper);
                paperService.AddMKPaperUnits(mkPaper, new NCREMKUnitsGenerateServiceImp().GenerateMarkingUnits(trPaper));
            }
            // The marking testing and assessment are found by their test-run SIDs, and the
            // candidates by both SIDs.
            NCREMKTesting mkTesting = new NCREMKTestingServiceImp(mkFactory).GetMKTestingByTRTestingSID(testingSID);
            NCREMKAssessment mkAssessment = new NCREMKAssessmentServiceImp(mkFactory).GetMKAssessmentsByTRAssessmentSID(assessmentSID);
            var candidates = new NCREMKCandidateServiceImp(trFactory, mkFactory).GetMKCandidatesByTRAssessmentSID(testingSID, assessmentSID);
            var results = new NCREMKResultGenerateServiceImp(trFactory, mkFactory, assessmentCache, lookup).GenerateMKResults(candidates, mkTesting, mkAssessment);
            var resultService = new NCREMKCandidatePaperResultServiceImp(mkFactory);
            // Earlier results for the assessment are removed before the new ones are added, the
            // same replace-then-add order as the units.
            resultService.RemoveMKCandidatePaperResultsByMKAssessmentSID(testingSID, assessmentSID);
            resultService.AddMKCandidatePaperResults(results);
            foreach (NCREMKCandidatePaperResult result in results)
                Console.WriteLine("{0}\tpaper {1}\tscore {2}", result.MKCandidate.SID, result.MKPaper?.SID, result.Emfs);
            Console.WriteLine("candidates marked: {0}", results.Count);
            return 0;
        }
    }
}


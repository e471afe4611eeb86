/*
 * 019 statistics: per-question statistics of one candidate's marked papers, from the
 * marking store (CBMMarkingSQLiteFile) and the CBT server store of App.config; the candidate's papers
 * are looked up in the given paper package folder.
 */
using System;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TALVEVEX.WELSAVIO.CBT.Stating.Services.Imp;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// candidate-stats &lt;candidate SID&gt; &lt;assessment SID&gt; &lt;testing SID&gt; &lt;exam SID&gt; &lt;paper package folder&gt;
        /// </summary>
        private static int CandidateStats(string[] args)
        {
            ICBTTRDAOFactory tr = MakeTRDAOFactory("config");
            TRPaperLookupDirectoryRegistry.GetInstance().AddDirPath(args[4]);
            var service = new NCRESTCandidateSNStatServiceImp(tr, MakeMarkingDAOFactory(),
                new NCREMKTRAssessmentServiceImp(tr, new CBTTRAssessmentCacheService(), TRPaperLookupDirectoryRegistry.GetInstance()),
                new CBTTRAAPPageResponseServiceImp(tr), new CBTTRAAPPageFlagServiceImp(tr), new CBTTRPreprocessServiceImp(tr),
                new CBTTRAAPPreprocessResultServiceImp(tr), new CBTTRAAPExtractResultServiceImp(tr), new NCREMKTRDirectoryServiceImp());
            var paperStats = service.LoadCandidatePaperSNStats(args[0], args[1], args[2], args[3]);
            foreach (var paperStat in paperStats)
            {
                Console.WriteLine("paper {0}", paperStat.MKTRContext.TRPaperSID);
                foreach (var entry in paperStat.StatEntries)
                    Console.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", entry.GetCBTTRSNText(), entry.GetCBTTRRPAnswerStateText(), entry.GetCBTTRRPFlagStateText(), entry.GetCBTMKMarkedFlagText(), entry.GetCBTMKScoreText(), entry.GetCBTMKErrorCodeText());
                var stat = paperStat.StatEntries.GetStatResult();
                Console.WriteLine("questions {0}, scored {1}, not scored {2}, score {3}", stat.SNCount, stat.YDFCount, stat.WDFCount, stat.ScoreSum);
            }
            Console.WriteLine("marked papers: {0}", paperStats.Count);
            return 0;
        }
    }
}

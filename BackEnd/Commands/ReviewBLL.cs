/*
 * 029 review back end: wire NCRERVBLL with the settings of App.config (J1) and mark the reviewed
 * candidate of the current sitting (J3). 029 builds MSSQL factories only (QBServer, CBTServer and
 * CBMServer connection strings), so marking follows its code to SQL Server, which these machines lack.
 */
using System;
using System.Configuration;
using System.IO;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBT.Review.BLL;

namespace BackEnd
{
    internal static partial class Program
    {
        private static void InitReviewBLL()
        {
            Func<string, string> setting = key => ConfigurationManager.AppSettings[key];
            Func<string, string> shipped = key => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting(key));
            NCRERVBLL.InitBLL(ConfigurationManager.ConnectionStrings["QBServer"].ConnectionString, ServerConnectionString,
                ConfigurationManager.ConnectionStrings["CBMServer"].ConnectionString, shipped("ReviewPaperScriptDir"), shipped("ReviewPaperCssDir"),
                shipped("ReviewPaperImageDir"), shipped("ReviewDisplayViewResourceDir"), setting("ReviewPaperPackageV2Dir"), setting("ReviewPaperPackageV2Url"));
        }

        /// <summary>
        /// review-init: create the review services and print them.
        /// </summary>
        private static int ReviewInit(string[] args)
        {
            InitReviewBLL();
            Console.WriteLine("marking: {0}", NCRERVBLL.GetRVMarkingService().GetType().Name);
            Console.WriteLine("marking paper: {0}", NCRERVBLL.GetMKPaperService().GetType().Name);
            Console.WriteLine("results: {0}", NCRERVBLL.GetMKCandidatePaperResultService().GetType().Name);
            Console.WriteLine("result generation: {0}", NCRERVBLL.GetMKResultGenerateService().GetType().Name);
            Console.WriteLine("testing package: {0}", NCRERVBLL.GetRVTestingPackageService().GetType().Name);
            return 0;
        }

        /// <summary>
        /// review-mark &lt;candidate SID&gt; &lt;assessment SID&gt; &lt;testing SID&gt; &lt;exam SID&gt;: mark and save the
        /// reviewed candidate of the current sitting, then print each paper's score.
        /// </summary>
        private static int ReviewMark(string[] args)
        {
            InitReviewBLL();
            if (!TelleRio.SubSystem.CBT.TestingRun.Candidate.TRCandidateContext.Selecting.ExistsCandidate())
            {
                Console.WriteLine("no reviewed candidate is selected: the review sitting (006's RVContext and the TR contexts) is not started");
                return 1;
            }
            NCREMKCandidateResultSimple result = NCRERVBLL.GetRVMarkingService().GenerateAndSaveMKCandidateResultWithSimple(args[0], args[1], args[2], args[3]);
            foreach (NCREMKCandidatePaperResultSimple paperResult in result.MKCandidatePaperResults)
                Console.WriteLine("{0}\tpaper {1}\tscore {2}", paperResult.SID, paperResult.MKPaperSID, paperResult.Emfs);
            return 0;
        }
    }
}

/*
 * 029 review back end: wire NCRERVBLL with the settings of App.config, start a reviewer's
 * sitting, answer it and mark it. Stores as in 006's review: CBTServerStore = SQLite (files
 * RVQBSQLiteFile, CBTServerSQLiteFile and CBMMarkingSQLiteFile) or MSSQL (connection strings
 * QBServer, CBTServer and CBMServer).
 */
using System;
using System.Configuration;
using System.IO;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TALVEVEX.WELSAVIO.CBT.Review.BLL;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.Review.Contract.Directory;
using TelleRio.SubSystem.CBT.Review.DAL.DAO.Imp.SQLite;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Candidate;
using TelleRio.SubSystem.CBT.TestingRun.CandidateFolder;
using TelleRio.SubSystem.CBT.TestingRun.Directory;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.Support.Packaging.Config;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// Chooses the store backend by whether SQLiteStoreFile("config") returns a path: null
        /// means MSSQL through connection strings. Both branches pass the same four shipped folders
        /// and the V2 package folder and URL.
        /// </summary>
        private static void InitReviewBLL()
        {
            Func<string, string> setting = key => ConfigurationManager.AppSettings[key];
            // Resolves a setting against the application's base folder; Path.Combine returns a
            // rooted setting unchanged, so absolute paths still work.
            Func<string, string> shipped = key => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting(key));
            string cbt = SQLiteStoreFile("config");
            if (cbt == null)
            {
                NCRERVBLL.InitBLL(ConfigurationManager.ConnectionStrings["QBServer"].ConnectionString, ServerConnectionString,
                    ConfigurationManager.ConnectionStrings["CBMServer"].ConnectionString, shipped("ReviewPaperScriptDir"), shipped("ReviewPaperCssDir"),
                    shipped("ReviewPaperImageDir"), shipped("ReviewDisplayViewResourceDir"), setting("ReviewPaperPackageV2Dir"), setting("ReviewPaperPackageV2Url"));
                // Returning here keeps the SQLite table creation below to the SQLite store only.
                return;
            }
            // The review and question-bank tables are created before their DAO factories are
            // handed to InitBLL.
            TelleRio.SubSystem.CBT.Review.Resource.RVEmbeddedResource.CreateSQLiteTables(setting("RVQBSQLiteFile"));
            TelleRio.SubSystem.CBT.QB.Exchange.Resource.CBTQBEmbeddedResource.CreateSQLiteTables(cbt);
            NCRERVBLL.InitBLL(EntLibSQLiteCBTRVDAOFactory.MakeFromFilePath(setting("RVQBSQLiteFile")), new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(cbt)),
                MakeTRDAOFactory(cbt), MakeMarkingDAOFactory(), shipped("ReviewPaperScriptDir"), shipped("ReviewPaperCssDir"),
                shipped("ReviewPaperImageDir"), shipped("ReviewDisplayViewResourceDir"), setting("ReviewPaperPackageV2Dir"), setting("ReviewPaperPackageV2Url"));
        }

        /// <summary>
        /// review-init: create the review services and print them.
        /// </summary>
        private static int ReviewInit(string[] args)
        {
            // Printing each service's type name shows which implementations InitBLL wired.
            InitReviewBLL();
            Console.WriteLine("marking: {0}", NCRERVBLL.GetRVMarkingService().GetType().Name);
            Console.WriteLine("marking paper: {0}", NCRERVBLL.GetMKPaperService().GetType().Name);
            Console.WriteLine("results: {0}", NCRERVBLL.GetMKCandidatePaperResultService().GetType().Name);
            Console.WriteLine("result generation: {0}", NCRERVBLL.GetMKResultGenerateService().GetType().Name);
            Console.WriteLine("testing package: {0}", NCRERVBLL.GetRVTestingPackageService().GetType().Name);
            return 0;
        }

        /// <summary>
        /// review-mark &lt;paper SID&gt; &lt;username&gt; &lt;password&gt; [answer]: the reviewer's sitting of the
        /// paper is started through 029 (its V2 package fetched from ReviewPaperPackageV2Url and deployed
        /// under ReviewCBTDir), each page's items answered with the answer text (default "A"), then the
        /// sitting is marked and saved and each paper's score printed.
        /// </summary>
        private static int ReviewMark(string[] args)
        {
            // ChooseReviewPaper must run first: it signs the reviewer in and chooses the paper
            // through RVBLL. It returns null, and the command returns 1, when the paper is not in
            // the reviewer's libraries.
            if (ChooseReviewPaper(args) == null)
                return 1;
            InitReviewBLL();
            // the host's part of a sitting: the review's CBT folders and candidate folders and the data package name
            string dir = Path.GetFullPath(ConfigurationManager.AppSettings["ReviewCBTDir"]);
            // The CBT directory and the candidate-folder root both use the same full path, so
            // every folder looked up below resolves under ReviewCBTDir.
            TRDirectoryContext.Current.CBTDirectory = RVFSCBTDirectory.CreateDirectoryWithCBT(dir);
            TRCandidateFolder._DefaultTRCFSpaceDirPath = dir;
            // This data package name is used again below to find the testing package folder.
            TRPackageContext.Current.DataPackageName = ((PackageConfigSection)ConfigurationManager.GetSection(PackageConfigSection.CONFIG_SECTION_NAME)).Package.Packaging.DataPackageDivide.DataPackageName;
            // Unlike ReviewCBTDir, this path is not made full, so a relative setting is created
            // under the current working folder.
            Directory.CreateDirectory(ConfigurationManager.AppSettings["ReviewPaperPackageV2Dir"]);
            // Nothing else in this method fills the running assessment or the selecting candidate,
            // assessment, testing and exam SIDs that the lines below read from the contexts.
            NCRERVBLL.GetRVTestingBLLService().InitTesting(false);

            // Only the first paper of the running assessment is run and reported.
            TRPaper paper = TRAssessmentContext.GetValidRunningAssessment().Papers[0];
            // Walks from the client folder to the candidate, then the testing package
            // (apply-assessment SID plus data package name), then the paper package (assessment
            // SID plus paper SID), and ends at its resources folder, where the timeline player
            // resolves resource names.
            string resources = TRDirectoryContext.GetValidCurrentCBTDirectory().GetTestingClientDirectory().GetTestingClientCandidateDirectory(TRCandidateContext.GetValidSelectingCandidateSID())
                .GetTestingPackageDirectory(TRAssessmentContext.GetValidSelectingApplyAssessmentSID(), TRPackageContext.Current.DataPackageName)
                .GetTestingPaperPackageDirectory(TRAssessmentContext.Selecting.AssessmentSID, paper.SID).GetTestingPaperPackageDirectoryInfo().GetResourcesDirPath();
            // RunReviewEngine is evaluated as an argument, so the whole run finishes before this
            // line prints; the attempt shown is the SID it returns.
            Console.WriteLine("sitting of {0}: candidate {1}, assessment {2}, testing {3}, exam {4}, attempt {5}", paper.SID, TRCandidateContext.GetValidSelectingCandidateSID(),
                TRAssessmentContext.Selecting.AssessmentSID, TRTestingContext.GetValidSelectingTestingSID(), TRExamContext.GetValidSelectingExamSID(),
                RunReviewEngine(paper, args.Length > 3 ? args[3] : "A", resources));
            // Marking runs only after the engine has submitted and ended the paper. It is keyed by
            // the same candidate, assessment, testing and exam SIDs printed above.
            NCREMKCandidateResultSimple result = NCRERVBLL.GetRVMarkingService().GenerateAndSaveMKCandidateResultWithSimple(TRCandidateContext.GetValidSelectingCandidateSID(),
                TRAssessmentContext.Selecting.AssessmentSID, TRTestingContext.GetValidSelectingTestingSID(), TRExamContext.GetValidSelectingExamSID());
            // Prints one line per paper result, with the Emfs value shown as its score.
            foreach (NCREMKCandidatePaperResultSimple paperResult in result.MKCandidatePaperResults)
                Console.WriteLine("{0}\tpaper {1}\tscore {2}", paperResult.SID, paperResult.MKPaperSID, paperResult.Emfs);
            return 0;
        }
    }
}

/*
 * 007 testing-run services over the server store of App.config (CBTServerStore / CBTServerSQLiteFile,
 * as export-testing's "config"): a candidate's sign-in choices and deleting a testing;
 * a runnable paper from a question-bank data package (DP V2) and its V1 paper package; a
 * candidate's exam data package, its papers from TestingRunPaperLookupDir and their
 * question-bank data from TestingRunQBDataPackageCacheDir; the V1 package carries the page scripts,
 * stylesheet and images of PaperDisplayViewDir.
 */
using System;
using System.Configuration;
using System.IO;
using TelleRio.SubSystem.CBT.Service.TestingRun.Paper.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.Support.Packaging.Config;
using TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem;
using TelleRio.Biz.Contract.Directory.Testing.Packaging.Extends.FileSystem;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Candidate.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.CandidateAssessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Exam.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Exam;
using TelleRio.SubSystem.CBT.TestingRun.Testing;
using TelleRio.SubSystem.CBT.TestingRun.Time;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// signin-choices &lt;candidate test code&gt;: the exams in use, the candidate's enabled and
        /// effective testings, and for each its assessments in use.
        /// </summary>
        private static int SignInChoices(string[] args)
        {
            var factory = MakeTRDAOFactory("config");
            var testings = new CBTTRTestingQueryService(factory);
            var candidates = new CBTTRCandidateQueryService(factory, testings);
            var time = new SystemTestingRunTimeSource();
            foreach (TRExam exam in new CBTTRSigningCandidateExamSelectService(new CBTTRExamService(factory)).GetSigningCandidateExams())
                Console.WriteLine("exam {0} {1}", exam.SID, exam.Name);
            var assessmentSelect = new CBTTRSigningCandidateAssessmentSelectService(time,
                new CBTTRAssessmentQueryService(factory, testings), new CBTTRCandidateAssessmentQueryService(factory));
            foreach (TRTesting testing in new CBTTRSigningCandidateTestingSelectService(time, candidates, candidates, testings).GetSigningCandidateTestings(args[0]))
            {
                Console.WriteLine("testing {0} {1}", testing.SID, testing.Name);
                string candidateSID = candidates.GetCandidateByTestCode(args[0], testing.SID).SID;
                foreach (TRAssessment assessment in assessmentSelect.GetSigningCandidateAssessments(testing.SID, candidateSID))
                    Console.WriteLine("  assessment {0} {1}", assessment.SID, assessment.Name);
            }
            return 0;
        }

        /// <summary>
        /// generate-paper &lt;QB data package&gt; &lt;paper SID&gt; &lt;out folder&gt; [division]: build the
        /// runnable paper and print it, then write its V1 paper package to &lt;out folder&gt;/&lt;paper SID&gt;
        /// with the display view files of PaperDisplayViewDir.
        /// </summary>
        private static int GeneratePaper(string[] args)
        {
            var source = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(args[0]));
            string division = args.Length > 3 ? args[3] : null;
            TRPaper paper = new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2(division, args[1], source);
            if (paper == null)
            {
                Console.WriteLine("paper {0} not found", args[1]);
                return 1;
            }
            Console.WriteLine("paper {0} {1}: {2} items, {3} sections", paper.SID, paper.Name, paper.ItemPool.GetAllItems().Count, paper.PaperStruct.GetAllSectionStructs().Count);
            string displayViewDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["PaperDisplayViewDir"]);
            new QBDPPaperPackageConvertService().ConvertPaperPackageByPaperSIDFromV2ToV1(division, args[1], source, args[2], true, false,
                new QBDPPaperPackageConvertService.PaperFixedResourceProvideService(Path.Combine(displayViewDir, "Image")),
                new QBDPPaperPackageConvertService.PaperDisplayViewProvideService(displayViewDir, displayViewDir, Path.Combine(displayViewDir, "Image")));
            Console.WriteLine("V1 package written to {0}", args[2]);
            return 0;
        }

        /// <summary>
        /// build-package &lt;testing SID&gt; &lt;candidate SID&gt; &lt;out folder&gt;: for each assessment the
        /// candidate may use, draw its papers and build the exam data package under &lt;out folder&gt;.
        /// </summary>
        private static int BuildPackage(string[] args)
        {
            return BuildPackage(args, false);
        }

        private static int BuildPackage(string[] args, bool deploy)
        {
            var factory = MakeTRDAOFactory("config");
            var section = (PackageConfigSection)ConfigurationManager.GetSection(PackageConfigSection.CONFIG_SECTION_NAME);
            TRPaperLookupDirectoryRegistry.GetInstance().AddDirPath(Path.GetFullPath(ConfigurationManager.AppSettings["TestingRunPaperLookupDir"]));
            var loader = new CBTTRAssessmentLoadService(TRPaperLookupDirectoryRegistry.GetInstance(), factory);
            var extractors = new CBTTRAssessmentPaperExtractorCacheService();
            var cache = new CBTTRQBDataPackageCacheService(ConfigurationManager.AppSettings["TestingRunQBDataPackageCacheDir"]);
            foreach (string assessmentSID in new CBTTRCandidateAssessmentQueryService(factory).GetAssessmentSIDsByCandidateSIDAndUsingState(args[0], args[1], TelleRio.Biz.DataField.UsingState.UsingStateValue.Enabled))
            {
                TRAssessment template = loader.LoadAssessment(args[0], assessmentSID);
                foreach (TRPaper paper in template.Papers)
                    extractors.SetTRPaperExtractor(args[0], assessmentSID, paper.SID, new TRPaperExtractor(paper));
                TRAssessment assessment = TRAssessment.ExtractAssessment(template, extractors.GetTRPaperExtractors(args[0], assessmentSID), out ITRPaperExtractResultCollection results);
                if (deploy)
                {
                    TRPackageContext.Current.DataPackageName = section.Package.Packaging.DataPackageDivide.DataPackageName;
                    TRPackageContext.Current.DataPackageDivideListName = LoadDataPackageDivideListName();
                    new CBTTRCandidateAssessmentPackageDeployService(args[0], args[1], assessment, null, results, null,
                        new FSTestingPackagingDirectory(Path.Combine(Path.GetTempPath(), "cbttr_packaging_" + assessmentSID)),
                        new FSTestingPackageDeployDirectory(Path.Combine(args[2], assessmentSID)), cache, factory).DeployCandidateAssessmentPackage();
                    Console.WriteLine("assessment {0}: {1} papers, deployed to {2}", assessmentSID, assessment.Papers.Count, Path.Combine(args[2], assessmentSID));
                    continue;
                }
                var build = new CBTTRCandidateDataPackageBuildService(args[0], assessment, results, section.Package.Packaging.DataPackageDivide.DataPackageName,
                    LoadDataPackageDivideListName(), 1, Path.Combine(args[2], assessmentSID), cache, factory);
                Console.WriteLine("assessment {0}: {1} papers, package {2}", assessmentSID, assessment.Papers.Count, build.Build().DataPackageDirPath);
            }
            return 0;
        }

        /// <summary>
        /// deploy-package &lt;testing SID&gt; &lt;candidate SID&gt; &lt;deploy folder&gt;: as build-package, then
        /// move each package into &lt;deploy folder&gt;/&lt;assessment SID&gt;, replacing what was there.
        /// </summary>
        private static int DeployPackage(string[] args)
        {
            return BuildPackage(args, true);
        }

        /// <summary>
        /// delete-testing &lt;testing SID&gt;: delete every record of the testing from the server store.
        /// </summary>
        private static int DeleteTesting(string[] args)
        {
            new CBTTRTestingDeleteService(MakeTRDAOFactory("config")).DeleteTestingBySID(args[0]);
            Console.WriteLine("deleted testing {0}", args[0]);
            return 0;
        }
    }
}

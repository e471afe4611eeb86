/*
 * Commands of 008 SubSystem.CBT.TestingRun: draw and preprocess a candidate's paper from a paper
 * template package (extract), and build a candidate's assessment data package from the paper
 * packages in a folder (package). The package and divide-list names come from the
 * packageConfigSection of App.config.
 */
using System;
using System.Configuration;
using System.IO;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.Support.Functions;
using TelleRio.Support.Packaging.Config;

namespace BackEnd
{
    internal static partial class Program
    {
        /// <summary>
        /// extract &lt;paper template folder&gt; &lt;out folder&gt;: the template is loaded from
        /// args[0] and a paper is drawn from it. The drawn paper is preprocessed with the Applys
        /// preprocessor family and written, with its preprocess result, into a folder named by the
        /// drawn paper's SID. The section picks are printed after the files are written.
        /// </summary>
        private static int ExtractPaper(string[] args)
        {
            TRPaper template = TRPaper.LoadFromFSDirectory(args[0]);
            TRPaper paper = TRPaper.ExtractPaper(template, new TRPaperExtractor(template), out TRPaperExtractResult extractResult);
            TRPaperPreprocessResult preprocessResult = new CBTTRPreprocessingService(TRPaperPreprocessorFamily.Applys).PreprocessingPaper(paper, null);
            string dirPath = Path.Combine(args[1], paper.SID);
            // The whole template folder is copied first and the drawn paper is saved into the copy
            // afterwards, so the paper files and the preprocess XML are written after the
            // template's files.
            FileHelper.CopyDir(args[0], dirPath, true, false);
            TRPaper.SaveToFSDirectory(paper, dirPath);
            File.WriteAllText(Path.Combine(dirPath, "PaperPreprocessResult.xml"), TRPaperPreprocessResult.SaveToXml(preprocessResult));
            // Group indexes print one-based: a pick value of 0 for a section prints as group 1.
            foreach (var pick in extractResult.PIGPickResult)
                Console.WriteLine("section {0}: group {1}", pick.Key, pick.Value + 1);
            // The output path is the last line printed, built from the drawn paper's SID and not
            // from the template folder's name.
            Console.WriteLine(dirPath);
            return 0;
        }

        /// <summary>
        /// package &lt;assessment folder&gt; &lt;out folder&gt;: the folder's own name becomes the
        /// assessment SID and each subfolder name becomes a paper SID. A folder A01 holding P1 and
        /// P2 gives assessment A01 with papers P1 and P2.
        /// </summary>
        private static int PackageAssessment(string[] args)
        {
            var section = (PackageConfigSection)ConfigurationManager.GetSection(PackageConfigSection.CONFIG_SECTION_NAME);
            // The folder is registered before the loop because each paper is loaded by its SID
            // through this registry, not by its path.
            TRPaperLookupDirectoryRegistry.GetInstance().AddDirPath(args[0]);
            TRAssessment assessment = TRAssessment.MakeWithSID(new DirectoryInfo(args[0]).Name);
            foreach (string paperDirPath in Directory.GetDirectories(args[0]))
                assessment.AddPaper(TRPaper.LoadFromFSDirectory(Path.GetFileName(paperDirPath), TRPaperLookupDirectoryRegistry.GetInstance()));
            var builder = new TRCandidatePackageBuilder(assessment, PaperDataPackageDirPathRegistry.GetInstance(),
                section.Package.Packaging.DataPackageDivide.DataPackageName, LoadDataPackageDivideListName(), args[1]);
            Console.WriteLine(builder.Build().DataPackageDirPath);
            return 0;
        }
    }
}

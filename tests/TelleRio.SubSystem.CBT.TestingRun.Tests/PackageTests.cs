/*
 * Runs a paper through the whole file-based path. A code-built paper is written as a template
 * directory with its item files and loaded back. It is then extracted, preprocessed and saved as a
 * per-assessment paper folder. Finally it is found through the lookup registry, built into a
 * candidate data package and unpacked. Another test checks paper-folder lookup by SID across
 * several directories and the exception for a missing paper. Each test instance gets its own temp
 * root, which Dispose deletes recursively.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Model.Item.Utils;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.SubSystem.CBT.TestingRun.Assessment;
using TelleRio.SubSystem.CBT.TestingRun.Package;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.DataPackage;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Preprocessor;
using TelleRio.SubSystem.CBT.TestingRun.Preprocess.Result;
using TelleRio.Support.Functions;
using TelleRio.Support.Packaging;
using TelleRio.Support.Packaging.Division;
using Xunit;

namespace TelleRio.SubSystem.CBT.TestingRun.Tests
{
    using Directory = System.IO.Directory;

    public class PackageTests : IDisposable
    {
        /// <summary>
        /// A GUID-named root per instance keeps test runs from sharing folders.
        /// </summary>
        private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "trpkg_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() { Directory.Delete(root, true); }

        /// <summary>
        /// CreateDirectory returns the existing directory if it is already there, so calling Dir
        /// twice with one name is harmless.
        /// </summary>
        private string Dir(string name) { return Directory.CreateDirectory(Path.Combine(root, name)).FullName; }

        [Fact]
        public void TemplateIsExtractedPreprocessedSavedLoadedPackagedAndUnpacked()
        {
            string templateDir = Dir("template");
            var templateInfo = new FSTestingPaperPackageDirectoryInfo(templateDir);
            // Creates the Profiles folder and the resources, display-view and library folders
            // named by the directory info, so the template tree has these folders when it is
            // copied later.
            foreach (string dir in new[] { Path.Combine(templateDir, "Profiles"), templateInfo.GetResourcesDirPath(), templateInfo.GetDisplayViewsDirPath(), templateInfo.GetLibrariesDirPath() })
                Directory.CreateDirectory(dir);
            // Two sections, each with two groups of three positions, shuffled, with position 1
            // fixed. That makes 12 items in the pool.
            TRPaper made = Papers.Make(2, 3, 2, true, 1);
            TRPaper.SaveToFSDirectory(made, templateDir);
            // Each pool item is serialized as UTF-8 to Item.xml under its own item folder in the
            // template.
            foreach (var item in made.ItemPool.GetAllItems())
                File.WriteAllText(Path.Combine(Directory.CreateDirectory(templateInfo.GetItemDirPath(item.SID)).FullName, "Item.xml"), new ItemSerializer().Serialize(item), System.Text.Encoding.UTF8);

            // extract: as the start program does it
            TRPaper template = TRPaper.LoadFromFSDirectory(templateDir);
            TRPaper paper = TRPaper.ExtractPaper(template, new TRPaperExtractor(template), out TRPaperExtractResult extractResult);
            var preprocessResult = new TRPaperPreprocessResult(paper.SID);
            // Creates one preprocessor for each registered family by reflection from its assembly
            // and type names. The assertion below expects five results.
            foreach (TRPaperPreprocessorFamily family in TRPaperPreprocessorFamily.Applys)
                preprocessResult.PreprocessorResults.Add(InstanceHelper.Create<ITRPaperPreprocessor>(family.TypeAssemblyName, family.TypeFullName).Preprocessing(null, paper, null));
            string papersDir = Path.Combine(root, "a1");
            string paperDir = Path.Combine(papersDir, paper.SID);
            // The template tree is copied into a1/<paper SID> first, and the extracted paper is
            // saved into that folder afterwards, so its files are written after the copy.
            FileHelper.CopyDir(templateDir, paperDir, true, false);
            TRPaper.SaveToFSDirectory(paper, paperDir);

            Assert.Equal(new[] { "sec1", "sec2" }, extractResult.PIGPickResult.Keys.OrderBy(k => k));
            Assert.Equal(5, preprocessResult.PreprocessorResults.Count);
            // 2 sections × 1 picked group × 3 positions gives 6 drawn items.
            Assert.Equal(6, Papers.ItemSIDs(extractResult).Length);

            // the saved paper keeps one group per section
            TRPaper saved = TRPaper.LoadFromFSDirectory(paperDir);
            Assert.All(saved.PaperStruct.GetAllSectionStructs(), s => Assert.Equal(1, s.PartitionItemGroupSet.GetPartitionItemGroupCount()));

            // package: as the start program does it
            TRPaperLookupDirectoryRegistry.GetInstance().AddDirPath(papersDir);
            TRAssessment assessment = TRAssessment.MakeWithSID("a1");
            assessment.AddPaper(TRPaper.LoadFromFSDirectory(paper.SID, TRPaperLookupDirectoryRegistry.GetInstance()));
            string outDir = Dir("out");
            // The builder is expected to write into outDir/a1, named after the assessment, and to
            // leave no _Temp folder behind. Its divide list is read back from list.xml.
            TRCandidatePackageBuildResult built = new TRCandidatePackageBuilder(assessment, PaperDataPackageDirPathRegistry.GetInstance(), "DataPackage", "list.xml", outDir).Build();

            Assert.Equal(Path.Combine(outDir, "a1"), built.DataPackageDirPath);
            Assert.False(Directory.Exists(Path.Combine(outDir, "_Temp")));
            DataPackageDivideList list = DataPackageDivideList.LoadFromFile(Path.Combine(built.DataPackageDirPath, "list.xml"));
            string unpacked = Dir("unpacked");
            // Unpacking with that divide list should produce files under a folder named after the
            // list's package name.
            new FSPackaging().UnPackaging(built.DataPackageDirPath, unpacked, list);
            Assert.NotEmpty(Directory.GetFiles(Path.Combine(unpacked, list.PackageName), "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void LookupFindsAPaperFolderBySID_AndAMissingPaperRaises()
        {
            string lookupDir = Dir("lookup");
            Directory.CreateDirectory(Path.Combine(lookupDir, "p9"));

            // The empty directory comes first and holds no p9, so the match has to come from the
            // second path.
            PaperDataPackageDirPath found = PaperDataPackageDirPath.Lookup("p9", new[] { Dir("empty"), lookupDir });

            Assert.Equal(Path.Combine(lookupDir, "p9"), found.DirPath);
            // Lookup returns null for a missing SID, while TRPaper.LoadFromFSDirectory raises
            // CBTPaperDataNotFoundException for the same case.
            Assert.Null(PaperDataPackageDirPath.Lookup("p8", new[] { lookupDir }));
            Assert.Throws<TelleRio.SubSystem.CBT.TestingRun.Paper.Exceptions.CBTPaperDataNotFoundException>(
                () => TRPaper.LoadFromFSDirectory("p8", new LookupPaths(lookupDir)));
        }

        /// <summary>
        /// A minimal lookup collection that yields one directory, enough to drive
        /// TRPaper.LoadFromFSDirectory.
        /// </summary>
        private class LookupPaths : ITRPaperLookupPathCollection
        {
            private readonly string dir;
            public LookupPaths(string dir) { this.dir = dir; }
            public System.Collections.Generic.IEnumerable<string> GetTestingRunPaperLookupDirPaths() { yield return dir; }
        }
    }
}

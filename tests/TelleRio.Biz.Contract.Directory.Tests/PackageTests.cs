/*
 * Exercises the file-system test package. It saves and loads an assessment and a paper's setting
 * and profile, resolves page, item and resource folders, and reads template and data files that
 * the test writes straight to disk. Assessment folders are Assessments/digest of the assessment
 * SID, with papers under Papers/digest of the paper SID; page SIDs and resource names, by
 * contrast, are listed back in their plain form. TestingPackageDirectoryQuery then finds the same
 * paths starting from SIDs alone. Each test has its own temporary root, deleted recursively in
 * Dispose.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.Biz.Contract.Directory.Testing.Package;
using TelleRio.Biz.Contract.Directory.Testing.Package.Extends.FileSystem;
using TelleRio.Biz.Model.Assessment;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Setting;
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;
using Xunit;

namespace TelleRio.Biz.Contract.Directory.Tests
{
    public class PackageTests : IDisposable
    {
        private readonly string root = System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cbtpkg_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() { System.IO.Directory.Delete(root, true); }

        private static string Digest(string sid) { return Identifier.GetDigest(sid); }

        // package text files are written as FileHelper writes them (UTF-16)
        private static void Write(string path, string text)
        {
            // Page, item and resource folders are only returned as paths by the info object, so
            // the parent is created before writing.
            System.IO.Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text, System.Text.Encoding.Unicode);
        }

        // An assessment package saves its assessment and opens its papers' folders
        [Fact]
        public void AssessmentPackageSavesAndLoadsTheAssessment()
        {
            // The digest formatter passed in matches the Digest used to build the expected paths
            // below.
            FSTestingPackageDirectory package = FSTestingPackageDirectory.Create(Path.Combine(root, "pkg"), IdentifierFormatterDigest.GetInstance());
            var assessment = new TransferAssessment("A1", "数学", "M01", "attrs");
            // The paper is only added to the assessment's list; no paper folder is created, which
            // is why GetAssessmentPaperSIDs stays empty below.
            assessment.Papers.Add(new TransferPaper("P1", "卷一", "C1", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)));

            package.SaveAssessment("A1", assessment);
            TransferAssessment loaded = package.LoadAssessment("A1");

            Assert.Equal(new[] { "数学", "M01", "attrs" }, new[] { loaded.Name, loaded.Code, loaded.AttrVals });
            Assert.Equal("P1", loaded.Papers.Single().SID);
            var info = package.GetDirectoryInfo();
            Assert.Equal(Path.Combine(root, "pkg", "Assessments", Digest("A1"), "Profiles", "assessment.xml"), info.GetAssessmentProfilePath("A1"));
            // Assessment SIDs come back as the digested folder names, not as the original A1.
            Assert.Equal(new[] { Digest("A1") }, info.GetAssessmentSIDs());
            Assert.Empty(info.GetAssessmentPaperSIDs("A1"));
            Assert.Equal(Path.Combine(root, "pkg", "Assessments", Digest("A1"), "DataPackage", "data_package.db"), info.GetAssessmentDataPackageFilePath("A1"));
        }

        // A paper package folder saves and loads its profiles and reads its XSLT pages and items
        [Fact]
        public void PaperPackageFolderSavesAndLoadsItsParts()
        {
            FSTestingPackageDirectory package = FSTestingPackageDirectory.Create(Path.Combine(root, "pkg"), IdentifierFormatterDigest.GetInstance());
            // The WithNotEnsure getter computes the paper folder path without creating it.
            Assert.False(System.IO.Directory.Exists(package.GetTestingPaperPackageDirWithNotEnsure("A1", "P1").GetTestingPaperPackageDirectoryInfo().GetDirPath()));
            ITestingPaperPackageDirectory paper = package.GetTestingPaperPackageDirectory("A1", "P1");
            TestingPaperPackageDirectoryInfoBase info = paper.GetTestingPaperPackageDirectoryInfo();
            Assert.Equal(Path.Combine(root, "pkg", "Assessments", Digest("A1"), "Papers", Digest("P1")), info.GetDirPath());

            var setting = new PaperSetting();
            // The page resource base address is stored as a named variable in the setting and read
            // back by the same name after the round trip.
            setting.PaperEnvironmentVariable.SetNameValue(PaperEnvironmentVariable.NAME_PAGE_RESOURCE_BASE_ADDRESS, "res/");
            paper.SavePaperSetting(setting);
            paper.SavePaper(new TransferPaper("P1", "卷一", "C1", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)));

            Assert.Equal("res/", paper.LoadPaperSetting().PaperEnvironmentVariable.GetValue(PaperEnvironmentVariable.NAME_PAGE_RESOURCE_BASE_ADDRESS));
            // LoadPaper accepts null here and still returns the saved profile.
            Assert.Equal("卷一", paper.LoadPaper(null).Name);

            // PageTemplate.xsl, Page.xml and SubItemTemplate_N.xsl are the names the readers below
            // are expected to open; the argument 2 selects SubItemTemplate_2.xsl.
            Write(Path.Combine(info.GetPageDirPath("G1"), "PageTemplate.xsl"), "<xsl/>");
            Write(Path.Combine(info.GetPageDirPath("G1"), "Page.xml"), "<page/>");
            Write(Path.Combine(info.GetItemDirPath("I1"), "SubItemTemplate_2.xsl"), "<sub/>");
            Write(Path.Combine(info.GetResourcesDirPath(), "R1.png"), "png");
            Assert.Equal("<xsl/>", paper.GetXsltTestingPagePackageDirectory("G1").ReadTemplateFile());
            Assert.Equal("<page/>", paper.GetXsltTestingPagePackageDirectory("G1").ReadDataFile());
            Assert.Equal("<sub/>", paper.GetXsltTestingItemPackageDirectory("I1").ReadSubItemTemplateFile(2));
            Assert.Equal(new[] { "G1" }, info.GetPageSIDs());
            // A resource file R1.png is listed as a naming whose formatted text is the file name
            // again.
            Assert.Equal("R1.png", info.GetResourceNamings().Single().FormatNamingText());

            // The query resolves folders from the assessment, paper and page or resource
            // identifiers, and must match what the info object returned.
            var query = new TestingPackageDirectoryQuery(package);
            Assert.Equal(info.GetPageDirPath("G1"), query.FindPageDirPathByPageSID("A1", "P1", "G1"));
            Assert.Equal(Path.Combine(info.GetResourcesDirPath(), "R1.png"), query.FindResourcePathByResourceNaming("A1", "P1", SIDResourceFileNaming.Make("R1", ".png")));
        }
    }
}

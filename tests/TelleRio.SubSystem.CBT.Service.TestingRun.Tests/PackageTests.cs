/*
 * Builds and deploys candidate data packages for testing T1 and assessment A1 from the Store
 * fixture's testing-run database. The build test unpacks its output with the divide list it wrote
 * and opens the single SQLite file inside to read the assessment back. The deploy test checks that
 * afterwards the deploy folder holds only the new package files. Each test uses its own temporary
 * folder, deleted in finally even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Extract;
using TelleRio.Support.Packaging;
using Xunit;

namespace TRServiceTests
{
    public class PackageTests
    {
        [Fact]
        public void BuildCandidatePackageThenUnpackIt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cbttrpkg_" + Guid.NewGuid().ToString("N"));
            using (var store = new Store())
            {
                try
                {
                    var assessment = new CBTTRAssessmentQueryService(store.Factory, new CBTTRTestingQueryService(store.Factory)).GetAssessmentBySID("T1", "A1");
                    // The package is named dp with divide list dp.list and is written into dir,
                    // with the QB data package cache in dir/cache.
                    var build = new CBTTRCandidateDataPackageBuildService("T1", assessment, new TRPaperExtractResultDictionary(), "dp", "dp.list", 2,
                        dir, new CBTTRQBDataPackageCacheService(Path.Combine(dir, "cache")), store.Factory);

                    var result = build.Build();

                    string unpacked = Path.Combine(dir, "unpacked");
                    Directory.CreateDirectory(unpacked);
                    // Unpacking needs the divide list stored beside the parts. Single then
                    // requires exactly one database among the unpacked files.
                    new FSPackaging().UnPackaging(result.DataPackageDirPath, unpacked,
                        TelleRio.Support.Packaging.Division.DataPackageDivideList.LoadFromFile(Path.Combine(result.DataPackageDirPath, "dp.list")));
                    string db = Directory.GetFiles(unpacked, "*.db", SearchOption.AllDirectories).Single();
                    var package = TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite.EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(db);
                    // The name Assessment A1 read from the unpacked database shows the package
                    // carries the testing-run data for T1/A1.
                    Assert.Equal("Assessment A1", package.GetCBTTRAssessmentDAO().LoadTRAssessmentBySID("T1", "A1").NAME);
                }
                finally
                {
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void DeployMovesTheBuiltPackageIntoTheDeployFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cbttrdep_" + Guid.NewGuid().ToString("N"));
            using (var store = new Store())
            {
                try
                {
                    // The package and divide-list names are set on the process-wide
                    // TRPackageContext before the deploy runs, and the files expected in the
                    // deploy folder carry these names.
                    TelleRio.SubSystem.CBT.TestingRun.Package.TRPackageContext.Current.DataPackageName = "dp";
                    TelleRio.SubSystem.CBT.TestingRun.Package.TRPackageContext.Current.DataPackageDivideListName = "dp.list";
                    // A file from an earlier package is placed in deploy first. The assertion
                    // expects only dp.list and the single part dp_1.ds afterwards, so old.txt must
                    // be gone.
                    File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "deploy")).FullName, "old.txt"), "earlier package");
                    var assessment = new CBTTRAssessmentQueryService(store.Factory, new CBTTRTestingQueryService(store.Factory)).GetAssessmentBySID("T1", "A1");
                    var deploy = new CBTTRCandidateAssessmentPackageDeployService("T1", "K1", assessment, null, new TRPaperExtractResultDictionary(), null,
                        new TelleRio.Biz.Contract.Directory.Testing.Packaging.Extends.FileSystem.FSTestingPackagingDirectory(Path.Combine(dir, "temp")),
                        new TelleRio.Biz.Contract.Directory.Testing.FileService.Extends.FileSystem.FSTestingPackageDeployDirectory(Path.Combine(dir, "deploy")),
                        new CBTTRQBDataPackageCacheService(Path.Combine(dir, "cache")), store.Factory);

                    deploy.DeployCandidateAssessmentPackage();

                    Assert.Equal(new[] { "dp.list", "dp_1.ds" }, Directory.GetFiles(Path.Combine(dir, "deploy")).Select(Path.GetFileName).OrderBy(x => x));
                }
                finally
                {
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                }
            }
        }
    }
}

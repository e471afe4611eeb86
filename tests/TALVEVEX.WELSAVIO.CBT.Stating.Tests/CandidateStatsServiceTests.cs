using System;
using System.IO;
using TALVEVEX.WELSAVIO.CBM.DAL.DAO.Imp.EntLib.NSQLite;
using TALVEVEX.WELSAVIO.CBM.DAL.Resource;
using TALVEVEX.WELSAVIO.CBM.Service.Marking.Imp;
using TALVEVEX.WELSAVIO.CBT.Stating.Services.Imp;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.Resource;
using TelleRio.SubSystem.CBT.Service.TestingRun.Apply.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Assessment.Imp;
using TelleRio.SubSystem.CBT.Service.TestingRun.Testing.Imp;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Lookup;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Tests
{
    public class CandidateStatsServiceTests : IDisposable
    {
        private readonly string mk = Path.Combine(Path.GetTempPath(), "st_mk_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string tr = Path.Combine(Path.GetTempPath(), "st_tr_" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            File.Delete(mk);
            File.Delete(tr);
        }

        /// <summary>
        /// Job 17 as the start joins it, over empty SQLite stores: a candidate without marked papers has no statistics.
        /// </summary>
        [Fact]
        public void A_candidate_without_marked_papers_gets_no_paper_statistics()
        {
            NCRECBMEmbeddedResource.CreateSQLiteTables(mk);
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(tr))
                template.CopyTo(file);
            var trFactory = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(tr);
            var service = new NCRESTCandidateSNStatServiceImp(trFactory, new EntLibSQLiteNCRECBMMKDAOFactory(NSQLiteDatabase.FormatConnectionString(mk)),
                new NCREMKTRAssessmentServiceImp(trFactory, new CBTTRAssessmentCacheService(), TRPaperLookupDirectoryRegistry.GetInstance()),
                new CBTTRAAPPageResponseServiceImp(trFactory), new CBTTRAAPPageFlagServiceImp(trFactory), new CBTTRPreprocessServiceImp(trFactory),
                new CBTTRAAPPreprocessResultServiceImp(trFactory), new CBTTRAAPExtractResultServiceImp(trFactory), new NCREMKTRDirectoryServiceImp());

            Assert.Empty(service.LoadCandidatePaperSNStats("C1", "A1", "T1", "E1"));
        }
    }
}

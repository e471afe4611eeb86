using System;
using System.IO;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using TelleRio.SubSystem.CBT.QB.Exchange.Domain;
using TelleRio.SubSystem.CBT.QB.Exchange.Resource;
using TelleRio.SubSystem.CBT.Service.TestingRun.DataPackage;
using Xunit;

namespace TRServiceTests
{
    public sealed class PaperTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "qbdp_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly ICBTQBDAOFactory source;

        public PaperTests()
        {
            CBTQBEmbeddedResource.CreateSQLiteTables(file);
            source = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(file));
            var setting = new PaperSetting();
            setting.Structure.Section.Add(new SectionPart { SID = "S1", Name = "Section one", SectionSet = new System.Collections.Generic.List<SectionSetPart> { new SectionSetPart { SID = "SS1", Item = new System.Collections.Generic.List<ItemPart>() } } });
            setting.SN.ItemSNBunch = new PaperSettingSNItemSNBunch { Code = "1", Suffix = "." };
            setting.SN.SubItemSNBunch = new PaperSettingSNSubItemSNBunch { Code = "a", Suffix = ")" };
            setting.SN.InteractionSNBunch = new PaperSettingSNInteractionSNBunch { Code = "i", Suffix = "" };
            source.GetCBTQBPaperDAO().InsertPapers(new[] { new CBT_QB_PAPER { SID = "P1", NAME = "Paper one", PAGE_COUNT = 0, SECTION_COUNT = 1, SETTING_XML = setting.Serialize() } });
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void GenerateRunnablePaperFromQBPackage()
        {
            var paper = new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2(null, "P1", source);

            Assert.Equal("P1", paper.SID);
            Assert.Equal("Paper one", paper.Name);
            Assert.Equal(new[] { "S1" }, paper.PaperStruct.GetAllSectionStructs().ConvertAll(x => x.GetSID()));
        }

        [Fact]
        public void ConvertQBPackageToV1PaperPackage()
        {
            string dest = Path.Combine(Path.GetTempPath(), "qbv1_" + Guid.NewGuid().ToString("N"));
            try
            {
                new QBDPPaperPackageConvertService().ConvertPaperPackageByPaperSIDFromV2ToV1(null, "P1", source, dest, true, false);

                Assert.True(Directory.GetFiles(Path.Combine(dest, "P1"), "*", SearchOption.AllDirectories).Length > 0);
            }
            finally
            {
                if (Directory.Exists(dest)) Directory.Delete(dest, true);
            }
        }

        [Fact]
        public void MissingPaperGivesNull()
        {
            Assert.Null(new QBDPTRPaperGenerateService().GenerateTRPaperByPaperSIDFromDPV2("other division", "P1", source));
        }
    }
}

using System;
using System.IO;
using TelleRio.SubSystem.CBT.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.DAL.Resource;

namespace TelleRio.SubSystem.CBT.DAL.Tests
{
    /// <summary>
    /// A fresh SQLite testing-run package made from the shipped template, deleted on Dispose.
    /// </summary>
    public sealed class Package : IDisposable
    {
        public readonly string FilePath = Path.Combine(Path.GetTempPath(), "cbtdal_" + Guid.NewGuid().ToString("N") + ".db");
        public readonly ICBTTRDAOFactory Factory;

        public Package()
        {
            // The application sets the answer-encryption key and IV from its settings.
            TelleRio.Support.Functions.Security.DES.DefaultKey = "k3y0f8ch";
            TelleRio.Support.Functions.Security.DES.DefaultIV = "1v0f8chr";
            using (Stream template = CBTDALEmbeddedResource.GetCBTDBFileTemplate())
            using (FileStream file = File.Create(FilePath))
            {
                template.CopyTo(file);
            }
            Factory = EntLibSQLiteCBTTRDAOFactory.MakeFromFilePath(FilePath);
        }

        public void Dispose()
        {
            File.Delete(FilePath);
        }
    }
}

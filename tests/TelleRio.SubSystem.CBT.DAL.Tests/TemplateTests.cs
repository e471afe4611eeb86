/*
 * Checks that a package made from the testing-run template opens with the QB exchange SQLite
 * factory through a password-less connection string. It also checks that a paper inserted there
 * reads back by SID and DIV_VAL with its page count.
 */
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using Xunit;

namespace TelleRio.SubSystem.CBT.DAL.Tests
{
    public class TemplateTests
    {
        // The testing-run template also holds the QB tables: 005's DAOs work on a package made from it.
        [Fact]
        public void TemplateHoldsTheQBTables()
        {
            using (Package package = new Package())
            {
                ICBTQBPaperDAO dao = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(package.FilePath)).GetCBTQBPaperDAO();
                dao.InsertPapers(new[] { new CBT_QB_PAPER { SID = "P1", NAME = "paper", PAGE_COUNT = 3, DIV_VAL = "D1" } });
                Assert.Equal(3, dao.LoadPaperBySID("P1", "D1").PAGE_COUNT);
            }
        }
    }
}

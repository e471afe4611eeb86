
/*
 * Checks copies made by CBTQBDataPackageExchangeService between QB stores. The cases are: SQLite
 * to SQLite in a transaction followed by a delete of the copy; a package file through a DataSet
 * store into a new SQLite store; a copy narrowed to chosen item SIDs; and a transaction rolled
 * back when the target lacks a table. Stores.Fill writes one row per table and Stores.Counts
 * counts the rows each table exports for a division, so a count of 1 in every table means each row
 * arrived exactly once.
 */
using System.Data.SQLite;
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.DAL.DAO.Common.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.BLL.Services;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Imp.EntLib.NSQLite;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using Xunit;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Tests
{
    public class ExchangeServiceTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so each test gets its own service.
        /// </summary>
        private readonly CBTQBDataPackageExchangeService service = new CBTQBDataPackageExchangeService();

        // One paper's division copied between two SQLite packages in a transaction,
        // every one of the 31 tables, then deleted again.
        [Fact]
        public void PaperCopiedBetweenSQLiteStoresAndDeleted()
        {
            using (Stores stores = new Stores())
            {
                ICBTQBDAOFactory source = stores.NewSQLite(), target = stores.NewSQLite();
                Stores.Fill(source, "D1");
                // A second paper, S2, in division D2, so the copy can be shown to leave other
                // divisions behind.
                Stores.Fill(source, "D2", "S2");

                service.ImportDataWithTrans(source, target, new BasicInfo("S1"), "D1");
                Assert.All(Stores.Counts(target, "D1"), count => Assert.Equal(1, count));
                Assert.All(Stores.Counts(target, "D2"), count => Assert.Equal(0, count));

                // The delete takes the same paper and division and empties every table of it
                // again.
                service.DeleteDataToCBTByPaperWithTrans(target, new BasicInfo("S1"), "D1");
                Assert.All(Stores.Counts(target, "D1"), count => Assert.Equal(0, count));
            }
        }

        // A package file imported into a DataSet store, and from there into a new
        // package.
        [Fact]
        public void PackageFileCopiedThroughDataSetStore()
        {
            using (Stores stores = new Stores())
            {
                string file = stores.NewFile();
                // Filled through a factory opened straight on the file, which the service then
                // reads by path.
                Stores.Fill(new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(file)), "D1");
                ICBTQBDAOFactory dataSet = Stores.NewDataSet(), target = stores.NewSQLite();

                service.ImportDataToCBTFromQBSQLiteFile(file, dataSet, new BasicInfo("S1"), "D1");
                service.ImportData(dataSet, target, new BasicInfo("S1"), "D1");

                Assert.All(Stores.Counts(dataSet, "D1"), count => Assert.Equal(1, count));
                Assert.All(Stores.Counts(target, "D1"), count => Assert.Equal(1, count));
            }
        }

        // Copying by item SIDs: only the chosen item and what hangs below it are copied.
        [Fact]
        public void CopyByItemSIDsTakesOnlyThoseItems()
        {
            using (Stores stores = new Stores())
            {
                ICBTQBDAOFactory source = stores.NewSQLite(), dataSet = Stores.NewDataSet(), target = stores.NewSQLite();
                Stores.Fill(source, "D1");
                // A second set of rows in the same division, keyed S2.
                Stores.Fill(source, "D1", "S2");
                service.ImportData(source, dataSet, new BasicInfo("S1"), "D1");

                service.ImportDataByItemSIDs(dataSet, target, new BasicInfo("S1"), new[] { "S2" }, "D1");

                // Each load asks for S1 and S2, and only S2 comes back.
                Assert.Equal(new[] { "S2" }, target.GetCBTQBItemDAO().LoadItemsBySIDs(new[] { "S1", "S2" }, "D1").Select(i => i.SID));
                Assert.Equal(new[] { "S2" }, target.GetCBTQBItemMarkDAO().LoadItemMarksByItemSIDs(new[] { "S1", "S2" }, "D1").Select(m => m.ITEM_SID));
                Assert.Equal(new[] { "S2" }, target.GetCBTQBChoiceInteractionDAO().LoadChoiceInteractionsByItemSIDs(new[] { "S1", "S2" }, "D1").Keys);
                // Item families are not narrowed by item: the families from both fills arrive in
                // the target.
                Assert.Equal(2, target.GetCBTQBItemFamilyDAO().LoadItemFamilys("D1").Count);
            }
        }

        // A failure part way through a copy in a transaction leaves the target as it was.
        [Fact]
        public void FailedCopyInTransactionIsRolledBack()
        {
            using (Stores stores = new Stores())
            {
                ICBTQBDAOFactory source = stores.NewSQLite();
                Stores.Fill(source, "D1");
                string file = stores.NewFile();
                using (SQLiteConnection connection = new SQLiteConnection(NSQLiteDatabase.FormatConnectionString(file)))
                {
                    connection.Open();
                    // The target file has the full schema except CBT_QB_LEADS, so the copy fails
                    // when it reaches that table.
                    new SQLiteCommand("drop table CBT_QB_LEADS", connection).ExecuteNonQuery();
                }
                ICBTQBDAOFactory target = new EntLibSQLiteCBTQBDAOFactory(NSQLiteDatabase.FormatConnectionString(file));

                // ThrowsAny accepts any exception type, including derived ones.
                Assert.ThrowsAny<System.Exception>(() => service.ImportDataWithTrans(source, target, new BasicInfo("S1"), "D1"));

                // No item row and no paper row remain, so whatever was written before the failure
                // was rolled back.
                Assert.Empty(target.GetCBTQBItemDAO().LoadItemsBySIDs(new[] { "S1" }, "D1"));
                Assert.Null(target.GetCBTQBPaperDAO().LoadPaperBySID("S1", "D1"));
            }
        }
    }
}

/*
 * Checks the QB DAO load methods against stores built by the Stores helper. Its Fill writes one
 * row per table: every SID-like column and CODE get the given SID, the division column gets the
 * given division, other text columns get their own name, and int columns get 1. The loads return
 * maps keyed by SID, so with everything filled as S1, each nested lookup uses S1. The DataSet case
 * copies the filled SQLite store into a DataSet store through the exchange service and runs the
 * same loads on the copy.
 */
using System.Linq;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.QB.Exchange.BLL.Services;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.DAO.Inf;
using TelleRio.SubSystem.CBT.QB.Exchange.DAL.Entity;
using Xunit;

namespace TelleRio.SubSystem.CBT.QB.Exchange.Tests
{
    public class DAOTests
    {
        // The loads group rows by their keys, in the SQLite and the DataSet family alike.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void LoadsGroupRowsByTheirKeys(bool dataSet)
        {
            // Disposing the helper deletes the SQLite files it created.
            using (Stores stores = new Stores())
            {
                ICBTQBDAOFactory factory = stores.NewSQLite();
                Stores.Fill(factory, "D1");
                if (dataSet)
                {
                    ICBTQBDAOFactory copy = Stores.NewDataSet();
                    new CBTQBDataPackageExchangeService().ImportData(factory, copy, new BasicInfo("S1"), "D1");
                    factory = copy;
                }
                string[] items = { "S1" };

                // Three lookups of S1, because every SID column the row links by holds S1.
                Assert.Equal("S1", factory.GetCBTQBTextEntryInteractionDAO().LoadTextEntryInteractionsByItemSIDs(items, "D1")["S1"]["S1"]["S1"].SID);
                Assert.Single(factory.GetCBTQBInteractionDAO().LoadInteractionsByItemSIDs(items, "D1")["S1"]["S1"]);
                Assert.Single(factory.GetCBTQBASRDAO().LoadASRsByAttrSetSIDs(items, "D1")["S1"]);
                Assert.Single(factory.GetCBTQBAttributeDefDAO().LoadAttributeDefsByAttrSetSIDs(items, "D1"));
                Assert.Equal("S1", factory.GetCBTQBPoolItemReferDAO().LoadPoolItemRefersByPaperSID("S1", "D1")["S1"].Single().ITEM_SID);
                // Equal on the arrays also checks that exactly one item SID comes back.
                Assert.Equal(items, factory.GetCBTQBPoolItemReferDAO().LoadItemSIDsByPaperSID("S1", "D1"));
                Assert.True(factory.GetCBTQBSubItemFamilyDAO().LoadSubItemFamilys("D1").ContainsKey("S1"));
                Assert.Single(factory.GetCBTQBAttributeValDAO().LoadAttributeValsWithSubItemByItemSIDs(items, "D1")["S1"]);
                // NAME is the text Fill writes into the NAME column.
                Assert.Equal("NAME", factory.GetCBTQBPaperDAO().LoadPaperBySID("S1", "D1").NAME);
                // Asking for no SIDs gives an empty result rather than an error.
                Assert.Empty(factory.GetCBTQBItemDAO().LoadItemsBySIDs(new string[0], "D1"));
            }
        }

        // The interaction loads join sub-item, interaction and interaction kind within one division;
        // a null division's rows are joined too.
        [Fact]
        public void NullDivisionLoadsInteractionsOfEveryKind()
        {
            using (Stores stores = new Stores())
            {
                ICBTQBDAOFactory factory = stores.NewSQLite();
                // Fill writes a null DIV_VAL into every row.
                Stores.Fill(factory, null);
                string[] items = { "S1" };

                Assert.Single(factory.GetCBTQBInteractionDAO().LoadInteractionsByItemSIDs(items, null)["S1"]["S1"]);
                Assert.Equal("S1", factory.GetCBTQBChoiceInteractionDAO().LoadChoiceInteractionsByItemSIDs(items, null)["S1"]["S1"]["S1"].SID);
                Assert.Equal("S1", factory.GetCBTQBTextEntryInteractionDAO().LoadTextEntryInteractionsByItemSIDs(items, null)["S1"]["S1"]["S1"].SID);
                Assert.Equal("S1", factory.GetCBTQBGapMatchInteractionDAO().LoadGapMatchInteractionsByItemSIDs(items, null)["S1"]["S1"]["S1"].SID);
                Assert.Equal("S1", factory.GetCBTQBDocEditInteractionDAO().LoadDocEditInteractionsByItemSIDs(items, null)["S1"]["S1"]["S1"].SID);
                Assert.Equal("S1", factory.GetCBTQBFileOperInteractionDAO().LoadFileOperInteractionsByItemSIDs(items, null)["S1"]["S1"]["S1"].SID);
            }
        }

        // A null division is its own partition for the loads ("is null"), while export by
        // division matches no row for it.
        [Fact]
        public void NullDivisionIsLoadedButNotExported()
        {
            using (Stores stores = new Stores())
            {
                ICBTQBDAOFactory factory = stores.NewSQLite();
                // Pages are inserted out of SEQ order with no DIV_VAL set; the load with a null
                // division still finds both.
                factory.GetCBTQBPageDAO().InsertPages(new[] { new CBT_QB_PAGE { SID = "P2", PAPER_SID = "S1", SEQ = 2 }, new CBT_QB_PAGE { SID = "P1", PAPER_SID = "S1", SEQ = 1 } });

                // Sorted before comparing, so the order in which the load returns pages does not
                // matter.
                Assert.Equal(new[] { "P1", "P2" }, factory.GetCBTQBPageDAO().LoadPagesByPaperSID("S1", null).Select(p => p.SID).OrderBy(s => s));
                Assert.Empty(factory.GetCBTQBPageDAO().LoadPagesByPaperSID("S1", "D1"));
                // Counts are never negative, so a sum of 0 means no table exports a row for the
                // null division.
                Assert.Equal(0, Stores.Counts(factory, null).Sum());
            }
        }
    }
}

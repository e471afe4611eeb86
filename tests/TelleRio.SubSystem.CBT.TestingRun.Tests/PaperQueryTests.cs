/*
 * Checks that serial-number mappings built for a paper number every level in one running order,
 * each level with its own display suffix, and that page navigation skips pages which yield no item
 * paths. The navigation test swaps in a stub query. Which pages count as valid there depends only
 * on the page SIDs the stub lists, not on the pages' stylesheets.
 */
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Binding;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Infrastructure.DataType;
using TelleRio.SubSystem.CBT.Model.Paper;
using TelleRio.SubSystem.CBT.Model.Paper.Page;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Page;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using Xunit;

namespace TelleRio.SubSystem.CBT.TestingRun.Tests
{
    public class PaperQueryTests
    {
        [Fact]
        public void SNMappings_NumberItemsInOrder_WithEachLevelsOwnSuffix()
        {
            // The assertions below expect this paper to produce exactly two item-level mappings,
            // with nav texts "1" and "2".
            TRPaper paper = Papers.Make(1, 2);
            // Each level gets a distinct suffix: items ".", sub-items ")" and interactions ":".
            // This lets the assertions tell the levels apart by how their display text ends.
            paper.PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("02", "."), new SubItemSNPattern("03", ")", true), new InteractionSNPattern("02", ":", true)));

            SNMappingList mappings = new STDSNMappingFactory().MakeSNMappings(paper);
            // Attached before the element dictionary is built from this paper at the end, whose
            // lookup is expected to hand back an instance from this very list.
            paper.PaperSNMapping = new PaperSNMapping(mappings);

            // Nav text is the bare number, while display text appends the level suffix. For
            // example, item 1 gives nav "1" and display "1.".
            Assert.Equal(new[] { "1", "2" }, mappings.Where(m => m.IsItemSN()).Select(m => m.SNNavText));
            Assert.Equal(new[] { "1.", "2." }, mappings.Where(m => m.IsItemSN()).Select(m => m.SNDisplayText));
            Assert.All(mappings.Where(m => m.IsSubItemSN()), m => Assert.EndsWith(")", m.SNDisplayText));
            Assert.All(mappings.Where(m => m.IsInteractionSN()), m => Assert.EndsWith(":", m.SNDisplayText));
            // SortSeq runs 1..Count over the whole list, so items, sub-items and interactions
            // share one gapless sequence rather than restarting per level.
            Assert.Equal(Enumerable.Range(1, mappings.Count), mappings.Select(m => m.SortSeq));

            SNMapping interaction = mappings.Last(m => m.IsInteractionSN());
            // Assert.Same demands the stored mapping object itself, not an equal copy, when looked
            // up by item SID and interaction SID.
            Assert.Same(interaction, TRElementDictionary.Make(paper).SelectSNMappingByItemAndInteraction("1.1.2", interaction.GetInteractionSID()));
        }

        /// <summary>
        /// Only SelectItemElementPathsByPageSID has behaviour; every other member returns null.
        /// </summary>
        private class Query : ICBTPaperElementQuery
        {
            /// <summary>
            /// Filled through the collection initializer in the navigation test, so the set of
            /// valid pages is chosen per test.
            /// </summary>
            public HashSet<string> ValidPages = new HashSet<string>();
            public ItemElementPathList SelectItemElementPathsByPageSID(string pageSID)
            {
                var list = new ItemElementPathList();
                // A listed page yields one path and any other page yields an empty list, never
                // null.
                if (ValidPages.Contains(pageSID)) list.Add(new ItemElementPath("i"));
                return list;
            }
            public string SelectSectionSIDByPageSID(string pageSID) => null;
            public IdentifierList SelectPageSIDsBySectionSID(string sectionSID) => null;
            public IEnumerable<SEMapping> SelectSEMappings() => null;
            public SEMapping SelectSEMappingByInteractionSID(string interactionSID) => null;
            public PageItemElementPathsDictionary SelectItemElementPathsByPageSIDs(IEnumerable<string> pageSIDs) => null;
            public IdentifierList SelectItemSIDsByPageSID(string pageSID) => null;
            public string SelectPageSIDByItemElementPath(ItemElementPath itemElementPath) => null;
            public SNMappingList SelectSNMappingsByPageSID(string pageSID) => null;
            public SNMapping SelectSNMappingByItemAndInteraction(string itemSID, string interactionSID) => null;
            public IdentifierList SelectPageSIDsWithDistinctByItemSID(string itemSID) => null;
        }

        [Fact]
        public void Navigation_SkipsPagesWithoutItems()
        {
            // pg1, pg2 and pg4 share this stylesheet and pg3 has none. Yet pg2 is still invalid,
            // because validity comes from the stub's ValidPages alone.
            const string withItem = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\"><xsl:apply-templates select=\"i\"/></xsl:template></xsl:stylesheet>";
            var bundle = new PageBundle("b1");
            bundle.AddPage(new XsltPage("pg1", "1", withItem));
            bundle.AddPage(new XsltPage("pg2", "2", withItem));
            bundle.AddPage(new XsltPage("pg3", "3", null));
            bundle.AddPage(new XsltPage("pg4", "4", withItem));
            var paperPage = new PaperPage();
            paperPage.AddPages(bundle);
            // Valid pages are pg1 and pg4; pg2 and pg3 sit between them as pages to skip.
            var query = new Query { ValidPages = { "pg1", "pg4" } };
            var navigation = new TRPaperPageReferNavigation(paperPage.GetPageSet(), query);
            IPageReferCollection refers = bundle.GetPageRefers();
            PageReferBase first = refers.First(), second = refers.ElementAt(1), last = refers.Last();

            // Moving on from pg1 skips pg2 and pg3 to reach pg4. Moving back from pg4 skips the
            // same two to reach pg1. Moving on from pg4 has nothing left and gives null.
            Assert.Equal("pg4", navigation.GetNextValidPage(first, refers).GetSID());
            Assert.Equal("pg1", navigation.GetBackValidPage(last, refers).GetSID());
            Assert.Null(navigation.GetNextValidPage(last, refers));
            Assert.True(navigation.IsFirstValidPage(first, refers));
            // pg2 is not first because pg1 precedes it. It is also not last, because pg4 still
            // follows.
            Assert.True(navigation.IsFirstValidPage(second, refers) == false);
            Assert.False(navigation.IsLastValidPage(second, refers));
            Assert.True(navigation.IsLastValidPage(last, refers));
        }
    }
}

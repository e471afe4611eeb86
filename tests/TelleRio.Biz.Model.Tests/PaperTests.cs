/*
 * Tests the paper model. The paper structure picks items from an item pool through sections,
 * partition item groups and selectors. Paper pages built from XSLT templates are ordered,
 * navigated, inserted and deleted, and page refers and timing bundles are resolved and used to
 * compute remaining time. Responses, flags, statistics rules, summary manifests and serial-number
 * sequences are checked and round-tripped through their string forms. The helpers at the top build
 * XSLT pages that hold a lead block, nothing, or one item block, and one-item sets for the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelleRio.Biz.Model.Attribute;
using TelleRio.Biz.Model.Item.Element;
using TelleRio.Biz.Model.Item.Refer;
using TelleRio.Biz.Model.Paper;
using TelleRio.Biz.Model.Paper.Extract;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Binding;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Page.Set;
using TelleRio.Biz.Model.Paper.Page.Template;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.Rule;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Summary;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.Biz.Model.Paper.Timing.Bundle;
using TelleRio.Biz.Model.Paper.Timing.Refer;
using TelleRio.Biz.Model.Resource;
using TelleRio.Infrastructure.DataType;
using Xunit;
using ModelItem = TelleRio.Biz.Model.Item.Item;

namespace TelleRio.Biz.Model.Tests
{
    public class PaperTests
    {
        /// <summary>
        /// Opening and closing of a minimal XSLT 1.0 stylesheet matched at the root; the page
        /// helpers put their body between these two strings.
        /// </summary>
        private const string XslHead = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">";
        private const string XslTail = "</xsl:template></xsl:stylesheet>";

        /// <summary>
        /// A page whose body has a lead block, which counts as content for navigation.
        /// </summary>
        private static XsltPage LeadPage(string name) { return new XsltPage(PageBase.MakeSID(), name, XslHead + "<div class=\"lead\">read</div>" + XslTail); }
        /// <summary>
        /// A page with an empty body, which navigation skips.
        /// </summary>
        private static XsltPage EmptyPage(string name) { return new XsltPage(PageBase.MakeSID(), name, XslHead + XslTail); }
        /// <summary>
        /// Builds a page with one item block. The select picks the itemSeq-th Item, and the
        /// ItemViewSeq parameter carries the view number; PageItemBlockPair later reads both back
        /// from the parsed block.
        /// </summary>
        private static XsltPage ItemPage(string name, int itemSeq, int viewSeq)
        {
            return new XsltPage(PageBase.MakeSID(), name, XslHead + "<xsl:apply-templates select=\"Item[" + itemSeq + "]\"><xsl:with-param name=\"ItemViewSeq\">" + viewSeq + "</xsl:with-param></xsl:apply-templates>" + XslTail);
        }

        private static ModelItem NewItem(string sid) { return new ModelItem() { SID = sid }; }

        private static StaticItemSet OneItemSet(ModelItem item)
        {
            // The set is keyed by its item's SID, so pool.GetItemSetBySID("A") finds the set that
            // holds item A.
            var set = new StaticItemSet(item.SID, item.SID, 0, 1);
            set.AddItem(item);
            return set;
        }

        /// <summary>
        /// Wraps a number of minutes in a TimeValue. The timing tests compare results converted
        /// back to minutes.
        /// </summary>
        private static TimeValue Minutes(float value) { return new TimeValue(value, TimeValueUnit.Minute); }

        // Items picked from the pool through the paper structure, the partition groups and a selector.
        [Fact]
        public void PaperStruct_PicksItemsThroughPartitionGroups_AndRetainsPickedGroup()
        {
            ModelItem a = NewItem("A"), b = NewItem("B");
            var pool = new ItemPool(new IItemSet[] { OneItemSet(a), OneItemSet(b) });
            var paperStruct = new PaperStruct("P", "paper", pool);
            // Both groups bind the same slot name to a different item set, so the item the slot
            // yields depends on which group is in use.
            var groups = new PartitionItemGroupSet(new[]
            {
                new PartitionItemGroup("G1", "Group1", new[] { new KeyValuePair<string, IItemSet>("slot", pool.GetItemSetBySID("A")) }),
                new PartitionItemGroup("G2", "Group2", new[] { new KeyValuePair<string, IItemSet>("slot", pool.GetItemSetBySID("B")) }),
            });
            var section = new SectionStruct("S", "section", paperStruct, groups);
            paperStruct.AddSectionStruct(section);
            var itemStruct = new ItemStruct("slot", "slot", section);
            section.AddChildStruct(itemStruct);

            // Before any pick, the slot resolves through the first group and gives A.
            Assert.Equal("A", itemStruct.GetItem().SID);
            SectionStruct found; int index, pigSeq;
            // Looking up B finds section S, slot index 0 and group sequence 1, which is the second
            // group counted from 0.
            Assert.True(paperStruct.GetItemPlaceByItem("B", out found, out index, out pigSeq));
            Assert.Equal(new object[] { "S", 0, 1 }, new object[] { found.SID, index, pigSeq });

            var pick = new PartitionItemGroupPickResult();
            // The pick keeps group 1 of section S, the zero-based position of G2.
            pick.AddEntry("S", 1);
            // Retaining drops the other groups of the section. The only slot then yields B, while
            // the pool still holds both items.
            paperStruct.RetainPartitionItemGroups(pick);
            Assert.Equal(1, section.PartitionItemGroupSet.GetPartitionItemGroupCount());
            Assert.Equal("B", paperStruct.GetAllItemStructs().Single().GetItem().SID);
            Assert.Equal(new[] { "A", "B" }, pool.GetAllItemSIDs().OrderBy(s => s));
        }

        [Fact]
        public void ItemStruct_WithoutItemSetInDefaultGroup_Throws()
        {
            var paperStruct = new PaperStruct("P", "paper", new ItemPool());
            var section = new SectionStruct("S", "section", paperStruct, new PartitionItemGroupSet());
            var itemStruct = new ItemStruct("slot", "slot", section);
            section.AddChildStruct(itemStruct);
            // With an empty group set, the default group has no item set for the slot, so GetItem
            // throws its own exception type instead of returning null.
            Assert.Throws<ItemStructGetItemNullException>(() => itemStruct.GetItem());
        }

        [Fact]
        public void PartitionItemGroupSet_KeepsAtLeastOneGroup()
        {
            var groups = new PartitionItemGroupSet();
            // A fresh set already holds one group, and removing it throws because at least one
            // group must remain.
            Assert.Throws<Exception>(() => groups.RemovePartitionItemGroupByIndex(0));
            groups.AddPartitionItemGroup(new PartitionItemGroup("G2"));
            // Removing an unknown SID returns false instead of throwing. Removing the added group
            // succeeds and leaves the original one.
            Assert.False(groups.RemovePartitionItemGroupBySID("missing"));
            Assert.True(groups.RemovePartitionItemGroupBySID("G2"));
            Assert.Throws<ArgumentOutOfRangeException>(() => groups.SelectPartitionItemGroupByIndex(3));
        }

        [Fact]
        public void Selectors_PickFromItemSet_AndFactoryRejectsUnknownFamily()
        {
            var set = new StaticItemSet("S", "S", 0, 2);
            set.AddItem(NewItem("A"));
            set.AddItem(NewItem("B"));
            // The identifier selector returns the item with the given SID.
            Assert.Equal("B", new IdentifierItemSetSelector("B").SelectItem(set).SID);
            // The random selector is made from its family code. It picks one of the two items, and
            // returns null when the set holds no item.
            var rand = ItemSetSelectorFactory.MakeFromString(RandItemSetSelector.Family.Code, null);
            Assert.Contains(rand.SelectItem(set).SID, new[] { "A", "B" });
            Assert.Null(rand.SelectItem(new StaticItemSet("E", "E", 0, 1)));
            // An unknown selector family code throws ArgumentException, and so does adding the
            // same set to a pool twice.
            Assert.Throws<ArgumentException>(() => ItemSetSelectorFactory.MakeFromString("no.such.Selector", null));
            var pool = new ItemPool();
            pool.AddItemSet(set);
            Assert.Throws<ArgumentException>(() => pool.AddItemSet(set));
        }

        // Navigation skips pages without item or lead blocks, across page bundles.
        [Fact]
        public void PageNavigation_SkipsEmptyPages_AcrossBundles()
        {
            // p1 has a lead block, p2 is empty and p3 has an item block. p1 and p2 sit in a
            // bundle, and p3 is added on its own after it.
            XsltPage p1 = LeadPage("1"), p2 = EmptyPage("2"), p3 = ItemPage("3", 2, 3);
            var paperPage = new PaperPage();
            var bundle = new PageBundle();
            bundle.AddPage(p1);
            bundle.AddPage(p2);
            paperPage.AddPages(bundle);
            paperPage.AddPage(p3);

            // Navigation runs over the flattened page set, so moving from p1 skips p2 in both
            // directions and crosses the bundle boundary.
            var navigation = new PageNavigation(paperPage.GetPageSet());
            Assert.Same(p3, navigation.GetNextValidPage(p1));
            Assert.Same(p1, navigation.GetBackValidPage(p3));
            // p2 is not the last valid page because a valid page, p3, comes after it.
            Assert.False(navigation.IsLastValidPage(p2));
            Assert.True(navigation.IsLastValidPage(p3));
            // Within the page set p3 has zero-based index 2, while GetSeqByPage gives its
            // one-based sequence 3.
            Assert.Equal(2, paperPage.GetPageSet().GetIndexByPageSID(p3.GetSID()));
            Assert.Equal(3, paperPage.GetSeqByPage(p3));

            PageItemBlockPair(p3);
            // Deleting p1, which sits inside the bundle, is expected to throw. p3, added as a
            // single page, can be deleted, which leaves two pages.
            Assert.Throws<Exception>(() => paperPage.DeletePage(p1.GetSID()));
            Assert.NotNull(paperPage.DeletePage(p3.GetSID()));
            Assert.Equal(2, paperPage.GetPageSet().GetPageCount());
        }

        /// <summary>
        /// Checks the parsed item page: the refer carries item sequence 2, the block carries view
        /// sequence 3, and the page has no lead block.
        /// </summary>
        private static void PageItemBlockPair(XsltPage page)
        {
            var block = page.GetItemBlocks().Single();
            Assert.Equal(2, ((ItemSequenceRefer)block.ItemRefer).ItemSeq);
            Assert.Equal(3, block.ItemViewSeq);
            Assert.Equal(0, page.GetLeadBlockCount());
        }

        [Fact]
        public void PaperPage_InsertsPagesMadeFromTemplateBundle()
        {
            // A template bundle of two page templates, reusing the templates of a lead page and an
            // empty page.
            var templates = new PageTemplateBundle(PageTemplateBundle.MakeSID(), "t")
            {
                PageTemplates = new List<PageTemplate> { new PageTemplate("a", LeadPage("x").Template), new PageTemplate("b", EmptyPage("y").Template) }
            };
            var paperPage = new PaperPage();
            paperPage.AddPage(LeadPage("0"));
            // Inserting at 0 places the two new pages before page "0" and returns the bundle they
            // form.
            var bundle = paperPage.InsertPages(0, templates);
            Assert.Equal(new[] { "a", "b", "0" }, paperPage.GetPageSet().EnumPages().Select(p => p.GetName()));
            Assert.Equal(2, bundle.GetPageSet().GetPageCount());
            // Inserting at index 3 is rejected with IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => paperPage.InsertPages(3, templates));
        }

        [Fact]
        public void PageRefers_ResolveAgainstPageSet()
        {
            XsltPage p1 = LeadPage("1"), p2 = LeadPage("2");
            var paperPage = new PaperPage();
            paperPage.AddPage(p1);
            paperPage.AddPage(p2);
            var bundle = new TimingBundle("T", "t", Minutes(10), TimeValue.Empty, TimeValue.Empty);
            // A bundle can mix refers by sequence and by SID. Adding a second refer with the same
            // SID throws.
            bundle.AddPage(new PageSequenceRefer(2));
            bundle.AddPage(new PageIdentifierRefer(p1.GetSID()));
            Assert.Throws<Exception>(() => bundle.AddPage(new PageIdentifierRefer(p1.GetSID())));

            // Conversion resolves each refer against the page set in bundle order: sequence 2
            // becomes p2's SID, then p1's SID follows.
            var converted = bundle.ConvertToPageIdentifierRefers(paperPage.GetPageSet());
            Assert.Equal(new[] { p2.GetSID(), p1.GetSID() }, converted.GetPageSIDs());
            // A new refer holding p1's SID is found at index 1, so refers compare by the SID they
            // hold.
            Assert.Equal(1, converted.GetPageRefers().GetIndexByPageRefer(new PageIdentifierRefer(p1.GetSID())));
        }

        [Fact]
        public void PageSequenceWithARepeatedPageConvertsInOrder()
        {
            XsltPage p1 = LeadPage("1"), p2 = LeadPage("2");
            var paperPage = new PaperPage();
            paperPage.AddPage(p1);
            paperPage.AddPage(p2);
            var bundle = new TimingBundle("T", "t", Minutes(10), TimeValue.Empty, TimeValue.Empty);
            // InitPages is given p1 twice, once by SID and once as sequence 1. The conversion
            // keeps all three entries, in order.
            bundle.InitPages(new PageReferBase[] { new PageIdentifierRefer(p1.GetSID()), new PageSequenceRefer(2), new PageSequenceRefer(1) });

            var converted = bundle.ConvertToPageIdentifierRefers(paperPage.GetPageSet());
            Assert.Equal(new[] { p1.GetSID(), p2.GetSID(), p1.GetSID() }, converted.GetPageSIDs());
        }

        [Fact]
        public void PageAndItemStructLists_GiveNullPastTheEnds()
        {
            XsltPage p1 = LeadPage("1"), p2 = LeadPage("2");
            var pages = new PageList(new PageBase[] { p1, p2 });
            // A null SID starts from the front, so the next page is the first one. Going past
            // either end, or asking with an unknown SID, gives null.
            Assert.Same(p1, pages.GetNextPage((string)null));
            Assert.Same(p2, pages.GetNextPage(p1));
            Assert.Null(pages.GetNextPage(p2));
            Assert.Null(pages.GetPriorPage(p1));
            Assert.Null(pages.GetNextPage("unknown"));

            var section = new SectionStruct("S", "s", new PaperStruct("P", "p", new ItemPool()), new PartitionItemGroupSet());
            var itemStructs = new ItemStructDictionary();
            itemStructs.AddItemStruct(new ItemStruct("a", "a", section));
            itemStructs.AddItemStruct(new ItemStruct("b", "b", section));
            // Next and prior lookups follow the order in which the item structs were added, with
            // null at either end.
            Assert.Equal("b", itemStructs.GetNextItemStruct("a").SID);
            Assert.Null(itemStructs.GetNextItemStruct("b"));
            Assert.Null(itemStructs.GetPriorItemStruct("a"));
        }

        // Names of encrypted item files.
        [Theory]
        [InlineData(@"a_cryp\q1.xml", @"a_cryp\q1.xml_cryp")]
        [InlineData("q1.xml_cryp", "q1.xml_cryp")]
        public void ItemFileNameCryptNaming_FormatsAndRestoresPaths(string path, string encrypted)
        {
            // Formatting appends _cryp to the path unless the path already ends with it. A _cryp
            // inside a folder name does not count.
            Assert.Equal(encrypted, ItemFileNameCryptNaming.FormatEncryptFilePath(path));
            Assert.True(ItemFileNameCryptNaming.IsEncryptFilePath(encrypted));
            // Decrypting strips the last five characters, which are the _cryp suffix.
            Assert.Equal(encrypted.Substring(0, encrypted.Length - 5), ItemFileNameCryptNaming.FormatDecryptFilePath(encrypted));
        }

        [Theory]
        [InlineData("pack.ZIP", true)]
        [InlineData("q1.xml", false)]
        public void ItemFileNameCryptNaming_ExcludesZipFiles(string name, bool excluded)
        {
            // "pack.ZIP" is excluded, so the zip check ignores case.
            Assert.Equal(excluded, ItemFileNameCryptNaming.IsExcludeFileName(name));
            // A blank file name throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ItemFileNameCryptNaming.IsEncryptFileName(" "));
        }

        // Remaining time of a timing bundle, with the unused time of another bundle carried over.
        [Fact]
        public void PaperResponseTiming_CarriesOverUnusedTime_AndCapsAtMaxLimit()
        {
            // Bundle A allows 30 minutes for p1 and bundle B allows 20 minutes for p2. B lists A
            // as accumulative, so A's unused time is carried into B.
            var first = new TimingBundle("A", "a", Minutes(30), TimeValue.Empty, TimeValue.Empty);
            first.AddPage(new PageIdentifierRefer("p1"));
            var second = new TimingBundle("B", "b", Minutes(20), TimeValue.Empty, TimeValue.Empty);
            second.AddPage(new PageIdentifierRefer("p2"));
            second.AccumulativeRefers.Add(new TimingBundleIdentifierRefer("A"));
            var timing = new PaperTiming(new[] { first, second });

            var response = new PaperResponse(new[] { new PageResponse("p1", Minutes(25)), new PageResponse("p2", Minutes(5)) });
            var responseTiming = new PaperResponseTiming(response);

            // p1 used 25 of A's 30 minutes, leaving 5. p2 used 5, so B has 20 + 5 carried − 5 = 20
            // left, which is also the paper's remaining time.
            Assert.Equal(5f, responseTiming.GetRemainByPage("p1", timing).ToMinute().Value, 3);
            Assert.Equal(20f, responseTiming.GetRemainByPage("p2", timing).ToMinute().Value, 3);
            Assert.Equal(20f, responseTiming.GetRemain(timing).ToMinute().Value, 3);
            Assert.True(timing.IsAccumulativeRefered(first));

            // With an 18-minute cap, B's 25 minutes are limited to 18, so 18 − 5 = 13 remain.
            second.MaxDurationLimit = Minutes(18);
            Assert.Equal(13f, responseTiming.GetRemainByPage("p2", timing).ToMinute().Value, 3);
            // A bundle whose SID is already in the paper timing cannot be added.
            Assert.Throws<Exception>(() => timing.AddTimingBundle(new TimingBundle("A", "dup", Minutes(1), TimeValue.Empty, TimeValue.Empty)));
        }

        // A timeline of pages and executes.
        [Fact]
        public void Timeline_HoldsPagesAndExecutes()
        {
            var video = new ResourceFamily("V1", ".mp4", "video");
            var timeline = new Timeline("exam");
            timeline.AddPage(new PageIdentifierRefer("p1"));
            // A page can be added to a timeline only once.
            Assert.Throws<Exception>(() => timeline.AddPage(new PageIdentifierRefer("p1")));
            var play = new AbsoluteTimelineExecute("E1", "play", Minutes(1),
                new SimpleTimelineResource("R1", "intro", video, TimeValue.Zero, Minutes(2), TimelineResourceActionMode.Play), timeline);
            var after = new RelativeTimelineExecute("E2", "after", Minutes(1), play, null, timeline);
            timeline.TimelineExecutes.Add(play);
            timeline.TimelineExecutes.Add(after);

            Assert.True(timeline.ContainsPage("p1"));
            // The relative execute follows play, so its delay adds play's 1 minute, the resource's
            // 2 minutes and its own 1 minute, giving 4.
            Assert.Equal(4f, after.GetExecuteDelay().ToMinute().Value, 3);
            var families = new ResourceFamily.ResourceFamilyCollection();
            // ExistsTimelineResource is false until the video family is registered in the
            // collection it is given.
            Assert.False(timeline.ExistsTimelineResource(families));
            families.Regist(video);
            Assert.True(timeline.ExistsTimelineResource(families));
        }

        // The final response of each page is its latest submission.
        [Fact]
        public void PaperResponseFinal_KeepsLatestResponsePerPage()
        {
            var t0 = new DateTime(2020, 1, 1, 9, 0, 0);
            var early = new PageResponse("p1", Minutes(1), t0);
            var late = new PageResponse("p1", Minutes(1), t0.AddMinutes(5));
            var other = new PageResponse("p2", Minutes(1), t0);
            late.AddPageResponseEntry(PageResponseEntry.MakeWithStatUsage("i1", "s1", "x1", "B", "B", null));
            // late is listed first, so the final choice cannot come from simply taking the last
            // entry for a page.
            var final = new PaperResponseFinal(new[] { late, early, other });

            Assert.Same(late, final.GetFinalResponseByPage("p1"));
            // Two pages have responses, so two final responses remain.
            Assert.Equal(2, final.GetFinalResponses().Count);
            Assert.Same(other, final.GetFinalResponsesByPages(new IdentifierList(new[] { "p2" })).Single());
            // Entries are found by item and interaction SIDs. The one entry carries answer content
            // B and therefore counts as Completed.
            var entries = final.PageResponses.GetPageResponseEntriesByItemAndInteractions("i1", new[] { "x1" });
            Assert.Equal("B", entries.Single().Answer.Content);
            Assert.Equal(ResponseAnswerState.StateValue.Completed, PageResponseEntry.GetAnswerState(entries[0]));
        }

        [Theory]
        [InlineData(null, ResponseAnswerState.StateValue.Empty)]
        [InlineData("", ResponseAnswerState.StateValue.Empty)]
        [InlineData("A", ResponseAnswerState.StateValue.Completed)]
        public void PageResponseEntry_AnswerState(string content, ResponseAnswerState.StateValue expected)
        {
            // Null and empty content both count as Empty, and so does a null entry.
            var entry = new PageResponseEntry("i", "s", "x", new PageResponseAnswer(content, null, null));
            Assert.Equal(expected, PageResponseEntry.GetAnswerState(entry));
            Assert.Equal(ResponseAnswerState.StateValue.Empty, PageResponseEntry.GetAnswerState(null));
        }

        [Fact]
        public void PageResponseEntryKey_RoundTripsAndRejectsExtraParts()
        {
            // An empty sub-item part survives the string round trip, while a string with an extra
            // part is rejected.
            var key = PageResponseEntryKey.MakeFromString(new PageResponseEntryKey("i", "", "x").ToString());
            Assert.Equal(new[] { "i", "", "x" }, new[] { key.Item, key.SubItem, key.Interaction });
            Assert.Throws<ArgumentException>(() => PageResponseEntryKey.MakeFromString("a_b_c_d"));
        }

        // Review flags are changed in place or created for the caller to store.
        [Fact]
        public void PaperFlag_ChangesExistingFlag_AndOrdersByPages()
        {
            var flag = new PaperFlag(new[]
            {
                new PageFlagEntry("p2", "i2", null, null, FlagState.FlagStateValue.Flagging, null),
                new PageFlagEntry("p1", "i1", null, null, FlagState.FlagStateValue.Flagging, null),
            });
            // p1 already has a flag, so the existing entry at index 1 is changed in place and
            // returned.
            var changed = flag.ChangeFlagState("p1", new ItemElementPath("i1"), FlagState.FlagStateValue.UnFlagging);
            Assert.Same(flag.PageFlagEntries[1], changed);
            Assert.False(PageFlagEntry.IsFlagging(changed));

            // p3 has no entry, so a new one is created and added. Changing it again returns that
            // same entry.
            var created = flag.ChangeFlagState("p3", new ItemElementPath("i3"), FlagState.FlagStateValue.Flagging);
            Assert.Contains(created, flag.PageFlagEntries);
            Assert.Same(created, flag.ChangeFlagState("p3", new ItemElementPath("i3"), FlagState.FlagStateValue.UnFlagging));
            // Entries follow the given page list, p1 before p2, regardless of their stored order.
            // An unknown page gives an empty result.
            var ordered = flag.GetPageFlagEntriesOrderByPages(new IdentifierList(new[] { "p1", "p2" }));
            Assert.Equal(new[] { "p1", "p2" }, ordered.Select(e => e.Page));
            Assert.Empty(flag.GetPageFlagEntriesByPageSID("p9"));
        }

        // A statistics rule evaluated on items, saved and read back.
        [Fact]
        public void StatisRule_EvaluatesAndRoundTrips()
        {
            var items = new[] { NewItem("A"), NewItem("B"), NewItem("C") };
            // The rule counts items and needs the count to lie in the number range 2 to 3, so
            // three items pass and a single item fails.
            var rule = new StatisRule("count", new SRQuestCountFormula(), SRValueRangeFactory.Instance().GetValueRange(SRValueRangeName.Names.Number, 2, 3));
            // The value range computes through the same formula. Sections 1 and 2 are set here so
            // their round trip can be checked.
            rule.Formula.ApplySectionSeq = new List<int> { 1, 2 };
            rule.ValueRange.ValueRangeCompute = rule.Formula;
            Assert.True(rule.Evaluate(items));
            Assert.False(rule.Evaluate(items.Take(1)));

            var loaded = new StatisRule();
            // The loaded rule keeps the SID, the formula type and the sections, and it gives the
            // same results.
            loaded.Deserialize(rule.Serialize());
            Assert.Equal(rule.SID, loaded.SID);
            Assert.IsType<SRQuestCountFormula>(loaded.Formula);
            Assert.Equal(new[] { 1, 2 }, loaded.Formula.ApplySectionSeq);
            Assert.True(loaded.Evaluate(items));
            Assert.False(loaded.Evaluate(items.Take(1)));
        }

        [Fact]
        public void StatisRule_WithMarkupCharactersInTexts_RoundTrips()
        {
            // Names, attribute texts and range values contain <, & and quotes, which the
            // serialized form must restore exactly.
            var formula = new SRSumFormula(new SRAttrInfo("7", "a<b&c"), SRFormulaApplyRange.Item) { ComputeAttrsSet = "\"x<y\"" };
            var range = SRValueRangeFactory.Instance().GetValueRange(SRValueRangeName.Names.Text, "p<q", "r&s");
            var rule = new StatisRule("n<1 & 'x'", formula, range) { Descr = "d<e>" };

            var loaded = new StatisRule();
            loaded.Deserialize(rule.Serialize());
            Assert.Equal(new[] { "n<1 & 'x'", "d<e>" }, new[] { loaded.Name, loaded.Descr });
            Assert.Equal("a<b&c", loaded.Formula.ComputeAttrsText);
            Assert.Equal("\"x<y\"", loaded.Formula.ComputeAttrsSet);
            // No ApplySectionSeq was set, and the loaded formula is expected to hold an empty
            // list.
            Assert.Empty(loaded.Formula.ApplySectionSeq);
            Assert.Equal(new object[] { "p<q", "r&s" }, ((SRTextValueRange)loaded.ValueRange).GetValues());
        }

        [Fact]
        public void StatisRule_WithAttrCountFormula_RoundTrips()
        {
            var rule = new StatisRule("c", new SRQuestCountWithAttrFormula(new SRAttrInfo("3", "lvl"), SRFormulaApplyRange.SubItem) { ApplySectionSeq = new List<int>() },
                SRValueRangeFactory.Instance().GetValueRange(SRValueRangeName.Names.Number, 1, 2));
            string saved = rule.Serialize();

            var loaded = new StatisRule();
            loaded.Deserialize(saved);
            Assert.IsType<SRQuestCountWithAttrFormula>(loaded.Formula);
            Assert.Equal(SRFormulaApplyRange.SubItem, loaded.Formula.ApplyRange);
            Assert.Equal("lvl", loaded.Formula.ComputeAttrsText);
            // Serializing the loaded rule must reproduce the saved text exactly.
            Assert.Equal(saved, loaded.Serialize());
        }

        [Fact]
        public void SRFormulaFactory_ReadsAttributesAndSpecialFormula()
        {
            var sum = new SRSumFormula(new SRAttrInfo("7", "score"), SRFormulaApplyRange.SubItem) { ApplySectionSeq = new List<int>() };
            // The factory reads a formula from a Formula element that wraps the formula's own
            // serialized form. It restores the type, the apply range, and the attribute value and
            // text.
            var read = SRFormulaFactory.Instance().GetFormula("<Formula>" + sum.Serialize() + "</Formula>");
            Assert.IsType<SRSumFormula>(read);
            Assert.Equal(SRFormulaApplyRange.SubItem, read.ApplyRange);
            Assert.Equal("7", read.ComputeAttrsValue);
            Assert.Equal("score", read.ComputeAttrsText);

            var dxxmb = new SRDxxmbFormula() { ApplyRange = SRFormulaApplyRange.SubItem };
            // SRDxxmbFormula is built with no attribute info and is still recognized by the
            // factory.
            Assert.IsType<SRDxxmbFormula>(SRFormulaFactory.Instance().GetFormula("<Formula>" + dxxmb.Serialize() + "</Formula>"));
        }

        [Fact]
        public void SRCorrFormula_UsesLeafCountInSubItemMode()
        {
            var parent = NewItem("A");
            // Every pair lies on y = 2x: A's sub-items give (1,2) and (2,4), and B's own
            // attributes give (3,6). The expected correlation is therefore 1.
            parent.SubItems.Add(SubItemWith(1, 2));
            parent.SubItems.Add(SubItemWith(2, 4));
            var single = NewItem("B");
            single.Attributes.Add(Attr("x", 3));
            single.Attributes.Add(Attr("y", 6));
            var corr = new SRCorrFormula(new SRAttrInfo("1", "x"), new SRAttrInfo("2", "y"), SRFormulaApplyRange.SubItem);
            Assert.Equal(1f, Convert.ToSingle(corr.GetValue(new[] { parent, single }).FValue), 3);
        }

        private static IAttribute Attr(string name, int value)
        {
            var attr = new TelleRio.Biz.Model.Attribute.Imp.ListOfCharAttribute(name);
            // The value is stored from its decimal text, and the call must report success.
            Assert.True(attr.InitValueFromSingleString(value.ToString()));
            return attr;
        }

        private static TelleRio.Biz.Model.Item.SubItem SubItemWith(int x, int y)
        {
            var subItem = new TelleRio.Biz.Model.Item.SubItem();
            subItem.Attributes.Add(Attr("x", x));
            subItem.Attributes.Add(Attr("y", y));
            return subItem;
        }

        // The paper summary manifest saved and read back.
        [Fact]
        public void PaperSummaryManifest_RoundTrips()
        {
            var manifest = new PaperSummaryManifest();
            // The manifest is expected to keep the paper fields and the effective begin time
            // through a save and a load.
            manifest.Papers.Add(new PaperSummary { SID = "P1", Name = "paper", Code = "C1", DataName = "p1.zip", EffectiveBeginTime = new DateTime(2020, 1, 1) });
            var loaded = PaperSummaryManifest.LoadFromString(PaperSummaryManifest.SaveToString(manifest));
            var paper = loaded.Papers.Single();
            Assert.Equal(new[] { "P1", "paper", "C1", "p1.zip" }, new[] { paper.SID, paper.Name, paper.Code, paper.DataName });
            Assert.Equal(new DateTime(2020, 1, 1), paper.EffectiveBeginTime);
        }

        // Content sets and serial-number sequences.
        [Theory]
        [InlineData("02", "1.", "2.")]
        [InlineData("03", "(1).", "(2).")]
        [InlineData("04", "[1].", "[2].")]
        public void SNSequenceFamily_MakesDecoratedNumbering(string code, string first, string second)
        {
            // Codes 02, 03 and 04 give plain, parenthesized and bracketed numbers, each followed
            // by the '.' suffix. The first NextValue yields 1.
            var seq = SNSequenceFamily.MakeDecoratableIntSequence(SNSequenceFamily.Decorates[code], ".");
            seq.NextValue();
            Assert.Equal(first, seq.GetValueText());
            seq.NextValue();
            Assert.Equal(second, seq.GetValueText());
        }

        [Fact]
        public void ContentSet_DeepCopyIsIndependent()
        {
            var set = new ContentSet("a");
            // GetDeepItems returns a copy, so adding to it leaves the set unchanged. An empty set
            // gives null from GetFirst.
            var copy = set.GetDeepItems();
            copy.Add("b");
            Assert.Equal(new[] { "a" }, set);
            Assert.Null(new ContentSet().GetFirst());
        }
    }
}

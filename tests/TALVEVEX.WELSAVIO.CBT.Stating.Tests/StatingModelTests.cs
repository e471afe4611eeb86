/*
 * Checks the stating models: how scoring detail text is parsed into a tree of scoring nodes and
 * written back as indented plain text, how a list of candidate stat entries is totalled and
 * filtered for errors, how entries for a whole paper are built in the order of a caller's sheet
 * list, and how standard XML content is laid out one element per line. Each test builds its input
 * in place and asserts on the text or counts that come back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TALVEVEX.WELSAVIO.CBT.Stating.Models;
using TelleRio.Biz.Model.Item.Set;
using TelleRio.Biz.Model.Mark.Exceptions;
using TelleRio.Biz.Model.Paper.DisplayView;
using TelleRio.Biz.Model.Paper.DisplayView.Html;
using TelleRio.Biz.Model.Paper.Flag;
using TelleRio.Biz.Model.Paper.Item;
using TelleRio.Biz.Model.Paper.Mark;
using TelleRio.Biz.Model.Paper.Page;
using TelleRio.Biz.Model.Paper.Page.Extends.Xslt;
using TelleRio.Biz.Model.Paper.Page.Refer;
using TelleRio.Biz.Model.Paper.Partition.Extends;
using TelleRio.Biz.Model.Paper.Relation;
using TelleRio.Biz.Model.Paper.Response;
using TelleRio.Biz.Model.Paper.SectionSheet.UI;
using TelleRio.Biz.Model.Paper.SN;
using TelleRio.Biz.Model.Paper.Struct;
using TelleRio.Biz.Model.Paper.Struct.Item;
using TelleRio.Biz.Model.Paper.Struct.Section;
using TelleRio.Biz.Model.Paper.Struct.Section.Refer;
using TelleRio.Biz.Model.Paper.Timeline;
using TelleRio.Biz.Model.Paper.Timing;
using TelleRio.SubSystem.CBT.Model.Paper.SN.Mapping;
using TelleRio.SubSystem.CBT.TestingRun.Paper;
using TelleRio.SubSystem.CBT.TestingRun.Paper.Response;
using TelleRio.SubSystem.CBT.TestingRun.Paper.SN;
using Xunit;
using Item = TelleRio.Biz.Model.Item.Item;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Tests
{
    public class StatingModelTests
    {
        [Fact]
        public void Node_detail_hangs_each_segment_under_an_earlier_parent_and_repeats_the_original()
        {
            // Segments are split on '#', and each is parent|name|text or name|text. The first
            // segment makes a top-level node. The second hangs under it because its parent was
            // named earlier. The third names a parent that never appears, so it stays at top
            // level.
            string text = NCRESTAnswerDetail.FormatToPlainTextFromNormal("#图层|图层存在#图层|大小|大小正确#无|颜色|颜色不对");

            // Line endings are normalized to CRLF first: a lone LF becomes CRLF, and an existing
            // CRLF, doubled to CR CR LF by the first Replace, is folded back. The expected text
            // shows four spaces per depth level.
            Assert.Contains("    图层存在\r\n        大小正确\r\n    颜色不对", text.Replace("\n", "\r\n").Replace("\r\r", "\r"));
            Assert.Contains("原始内容：", text);
        }

        [Theory]
        [InlineData("A 1分", "A 1分")]
        [InlineData("  ", "")]
        public void Plain_detail_is_kept_and_empty_detail_gives_no_text(string detail, string expected)
        {
            // A detail with no '#' comes back unchanged, with no original-content section added. A
            // detail of blanks alone yields the empty string.
            Assert.Equal(expected, NCRESTAnswerDetail.FormatToPlainTextFromNormal(detail));
        }

        [Fact]
        public void A_parent_named_only_later_leaves_the_node_at_top_level()
        {
            // Parents are resolved only against nodes already seen. B|C is read before B exists
            // and A|B before A exists, so all three end up at top level in input order C, B, A.
            var detail = NCRESTAnswerDetail.STADParser.ParseFromAdbPhotoshop("#B|C|c#A|B|b#A");
            Assert.Equal(new[] { "C", "B", "A" }, detail.ScoringNodes.ConvertAll(n => n.Name).ToArray());
            // The test expects formatting the detail from MakeOK to throw
            // ArgumentOutOfRangeException instead of returning text.
            Assert.Throws<System.ArgumentOutOfRangeException>(() => NCRESTAnswerDetail.STADFormatter.FormatToPlainText(NCRESTAnswerDetail.MakeOK()));
        }

        [Fact]
        public void Stat_result_counts_scored_entries_and_error_entries_are_picked_out()
        {
            // Entries 1 and 3 carry the OK code, and entry 2 carries a target-file-not-found code
            // with empty text.
            var entries = new NCRESTCandidateSNStatEntryList
            {
                NCRESTCandidateSNStatEntry.MakeWithTemp("1", MarkError.ME_CODE_OK, "A"),
                NCRESTCandidateSNStatEntry.MakeWithTemp("2", MarkError.ME_CODE_TARGETFILE_NOT_FOUND, ""),
                NCRESTCandidateSNStatEntry.MakeWithTemp("3", MarkError.ME_CODE_OK, "B"),
            };
            entries[0].CBT_MK_MarkedFlag = true; entries[0].CBT_MK_Score = 2;
            entries[2].CBT_MK_Score = 3; // not marked: does not count

            var result = entries.GetStatResult();
            // SNCount counts all three entries. YDFCount is 1 because only entry 1 is marked.
            // WDFCount is the other 2, entry 2 and the unmarked entry 3.
            Assert.Equal(new[] { 3, 1, 2 }, new[] { result.SNCount, result.YDFCount, result.WDFCount });
            // Only the marked entry's 2 is summed, and the 3 on entry 3 is left out.
            Assert.Equal(2f, result.ScoreSum);
            // GetErrorEntries keeps only the entry whose code is not OK.
            Assert.Equal("2", Assert.Single(entries.GetErrorEntries()).GetCBTTRSNText());
        }

        /// <summary>
        /// Paper p1 has section sec1 (item i1, page P1) and sec2 (item i2, page P2), with sheets S1 over sec1
        /// and S2 over sec2. A caller's list S2, S1 puts i2's question first, under S2.
        /// </summary>
        [Fact]
        public void Paper_entries_take_their_sheet_and_order_from_a_custom_sheet_list()
        {
            var pool = new ItemPool();
            var paperStruct = new PaperStruct("ps", "结构", pool);
            var pages = new PaperPage();
            var relation = new SectionPageRelation();
            var sheets = new UISectionSheetList();
            foreach (string n in new[] { "1", "2" })
            {
                // Each item gets a matching SID and Code, and its sub-items are pointed back at
                // that SID.
                var item = new Item("01") { SID = "i" + n, Code = "i" + n };
                foreach (var subItem in item.SubItems) subItem.ItemSID = item.SID;
                var set = new StaticItemSet("set" + n, "集", 0, 1);
                set.AddItem(item);
                pool.AddItemSet(set);
                // The group key "isi" plus n is the same identifier the ItemStruct below is given,
                // so the section's item slot and this item set share one key.
                var group = new PartitionItemGroup("g" + n, "组", new List<KeyValuePair<string, IItemSet>> { new KeyValuePair<string, IItemSet>("isi" + n, set) });
                var section = new SectionStruct("sec" + n, "节" + n, paperStruct, new PartitionItemGroupSet(new List<PartitionItemGroup> { group }));
                section.AddChildStruct(new ItemStruct("isi" + n, "题", section));
                paperStruct.AddChildStruct(section);
                // The page's stylesheet renders only the first Item under Section.
                pages.AddPage(new XsltPage("P" + n, "页" + n, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:template match='/'><xsl:apply-templates select='Section/Item[1]'/></xsl:template></xsl:stylesheet>"));
                // Each section maps to the page with the same number, and each sheet refers to the
                // section with the same number, so S1 covers sec1 and S2 covers sec2.
                relation.AddMapping(new SectionPageMapping(new SectionStructIdentifierRefer("sec" + n), new PageIdentifierRefer("P" + n)));
                var sheet = new UISectionSheet("S" + n, "样卷节" + n);
                sheet.SectionStructRefers.AddSectionStructRefer(new SectionStructIdentifierRefer("sec" + n));
                sheets.Add(sheet);
            }
            var paper = new TRPaper("p1", "卷一", DateTime.Now, pool)
            {
                PaperStruct = paperStruct, PaperPage = pages, PaperTiming = new PaperTiming(), PaperTimeline = new PaperTimeline(),
                PaperRelation = new PaperRelation(relation), PaperMark = new PaperMark(), PaperItem = new PaperItem(), PaperUISectionSheet = new PaperUISectionSheet(),
                PaperSN = new PaperSN(new PaperSNPattern(new ItemSNPattern("01", "."), new SubItemSNPattern("01", ")", true), new InteractionSNPattern("01", "", true))),
                PaperDisplayView = new PaperDisplayView(new HtmlDisplayViewSetting(), new PaperItemDisplayView(), new PaperPageDisplayView()),
            };
            sheets.ForEach(paper.PaperUISectionSheet.AddUISectionSheet);
            paper.PaperSNMapping = new PaperSNMapping(new STDSNMappingFactory().MakeSNMappings(paper));

            // No page responses or flags are given. The last argument lists S2 before S1, and the
            // test expects that list to decide both each entry's sheet and its order.
            var entries = NCRESTCandidateSNStatEntry.MakeEntriesWithTRPaper("p1", new ObjectTRPaperSource(paper), new ObjectsTRPageResponseSource(new List<PageResponse>()),
                new PageFlagEntryList(), paper.GetPaperElementQuery(), new UISectionSheetList { sheets[1], sheets[0] });

            Assert.Equal(new[] { "S2", "S1" }, entries.Select(e => e.CBT_TR_UISectionSheet.SID));
            // Sheet sequence numbers start at 1 and follow the caller's list.
            Assert.Equal(new[] { 1, 2 }, entries.Select(e => e.CBT_TR_UISectionSheetSeq));
        }

        [Fact]
        public void Standard_xml_is_indented_one_level_per_element()
        {
            // The second argument is the indent width. With 2, the inner element gets two spaces
            // and the closing tag returns to column zero.
            string text = NCRESTMKStandardContent.FormatToTextWithMultiLines("<a><b>x</b></a>", 2);
            Assert.Equal("<a>\r\n  <b>x</b>\r\n</a>", text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
        }
    }
}

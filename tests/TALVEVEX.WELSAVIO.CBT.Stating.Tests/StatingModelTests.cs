using TALVEVEX.WELSAVIO.CBT.Stating.Models;
using TelleRio.Biz.Model.Mark.Exceptions;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBT.Stating.Tests
{
    public class StatingModelTests
    {
        [Fact]
        public void Node_detail_hangs_each_segment_under_an_earlier_parent_and_repeats_the_original()
        {
            string text = NCRESTAnswerDetail.FormatToPlainTextFromNormal("#图层|图层存在#图层|大小|大小正确#无|颜色|颜色不对");

            Assert.Contains("    图层存在\r\n        大小正确\r\n    颜色不对", text.Replace("\n", "\r\n").Replace("\r\r", "\r"));
            Assert.Contains("原始内容：", text);
        }

        [Theory]
        [InlineData("A 1分", "A 1分")]
        [InlineData("  ", "")]
        public void Plain_detail_is_kept_and_empty_detail_gives_no_text(string detail, string expected)
        {
            Assert.Equal(expected, NCRESTAnswerDetail.FormatToPlainTextFromNormal(detail));
        }

        [Fact]
        public void A_parent_named_only_later_leaves_the_node_at_top_level()
        {
            var detail = NCRESTAnswerDetail.STADParser.ParseFromAdbPhotoshop("#B|C|c#A|B|b#A");
            Assert.Equal(new[] { "C", "B", "A" }, detail.ScoringNodes.ConvertAll(n => n.Name).ToArray());
            Assert.Throws<System.ArgumentOutOfRangeException>(() => NCRESTAnswerDetail.STADFormatter.FormatToPlainText(NCRESTAnswerDetail.MakeOK()));
        }

        [Fact]
        public void Stat_result_counts_scored_entries_and_error_entries_are_picked_out()
        {
            var entries = new NCRESTCandidateSNStatEntryList
            {
                NCRESTCandidateSNStatEntry.MakeWithTemp("1", MarkError.ME_CODE_OK, "A"),
                NCRESTCandidateSNStatEntry.MakeWithTemp("2", MarkError.ME_CODE_TARGETFILE_NOT_FOUND, ""),
                NCRESTCandidateSNStatEntry.MakeWithTemp("3", MarkError.ME_CODE_OK, "B"),
            };
            entries[0].CBT_MK_MarkedFlag = true; entries[0].CBT_MK_Score = 2;
            entries[2].CBT_MK_Score = 3; // not marked: does not count

            var result = entries.GetStatResult();
            Assert.Equal(new[] { 3, 1, 2 }, new[] { result.SNCount, result.YDFCount, result.WDFCount });
            Assert.Equal(2f, result.ScoreSum);
            Assert.Equal("2", Assert.Single(entries.GetErrorEntries()).GetCBTTRSNText());
        }

        [Fact]
        public void Standard_xml_is_indented_one_level_per_element()
        {
            string text = NCRESTMKStandardContent.FormatToTextWithMultiLines("<a><b>x</b></a>", 2);
            Assert.Equal("<a>\r\n  <b>x</b>\r\n</a>", text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
        }
    }
}

/*
 * Checks the marking model's pure helpers, with no store or service behind them. MakeSID builds
 * string ids for units, items and standards. NCREMKUnitIntfParams packs three interface values
 * into one string and splits it back. NCREMKMarkMode maps service mark modes onto stored integers
 * and display text.
 */
using System;
using TALVEVEX.WELSAVIO.CBM.Model.Marking;
using TelleRio.Infrastructure.DataType;
using Xunit;

namespace TALVEVEX.WELSAVIO.CBM.Model.Marking.Tests
{
    public class MarkingModelTests
    {
        [Fact]
        public void Unit_item_and_standard_ids_cut_or_pad_each_part_to_four_characters()
        {
            // "ABCDEF" is cut to "ABCD" and "12" is padded on the left to "%%12". The unit id
            // begins "QBMU_" and the item id begins "QBMI_".
            Assert.Equal("QBMU_TRPPABCDQBIT%%12QBMSWXYZ", NCREMKUnit.MakeSID("ABCDEF", "12", "WXYZ"));
            Assert.Equal("QBMI_TRPPABCDQBIT%%12QBMSWXYZ", NCREMKItem.MakeSID("ABCDEF", "12", "WXYZ"));
            Assert.StartsWith("QBMS_TRPPABCD", NCREMKItemStandard.MakeSID("ABCDEF", "12", "WXYZ"));
            // with a division value eight characters of its digest stand between the prefix and the paper
            string div = NCREMKUnit.MakeSID("01", "ABCDEF", "12", "WXYZ");
            // The five-character prefix plus eight characters from the division value puts "TRPP"
            // at index 13, not at index 5 as it is without a division.
            Assert.Equal(5 + 8, div.IndexOf("TRPP", StringComparison.Ordinal));
            Assert.NotEqual(div, NCREMKUnit.MakeSID("02", "ABCDEF", "12", "WXYZ"));
        }

        [Theory]
        [InlineData("01", "3", "7", "01@::@3@::@7")]
        [InlineData(null, "3", "7", "@::@3@::@7")]
        public void Interface_params_pack_and_unpack(string keMuHao, string taoHao, string tiHao, string content)
        {
            // The parts are joined with "@::@", and a null first part becomes an empty string
            // rather than the text "null".
            Assert.Equal(content, new NCREMKUnitIntfParams(keMuHao, taoHao, tiHao).GetContent());
            var back = new NCREMKUnitIntfParams(content);
            Assert.Equal(new[] { keMuHao ?? "", taoHao, tiHao }, new[] { back.KeMuHao, back.TaoHao, back.TiHao });
        }

        [Fact]
        public void Interface_params_reject_content_without_three_parts_and_leave_empty_content_unset()
        {
            // Content that splits into two parts fails on the missing third, while empty content
            // is accepted and leaves TiHao null.
            Assert.Throws<IndexOutOfRangeException>(() => new NCREMKUnitIntfParams("01@::@3"));
            Assert.Null(new NCREMKUnitIntfParams("").TiHao);
        }

        [Theory]
        [InlineData(NCREMKMarkMode.MarkModeValue.STD, 1, "Automatic")]
        [InlineData(NCREMKMarkMode.MarkModeValue.EvaluationMarkMode, 1, "Automatic")]
        [InlineData(NCREMKMarkMode.MarkModeValue.HandMark, 2, "Manual")]
        [InlineData(NCREMKMarkMode.MarkModeValue.AI_2MAN, 2, "Manual")]
        [InlineData(NCREMKMarkMode.MarkModeValue.OnLine, 2, "Manual")]
        public void Mark_mode_names_of_the_service_variants_store_the_two_model_values(NCREMKMarkMode.MarkModeValue mode, int stored, string text)
        {
            // Five service modes collapse onto two stored values: 1 reads back as "Automatic" in
            // English and 2 as "Manual".
            Assert.Equal(stored, NCREMKMarkMode.ConvertToInteger(mode));
            Assert.Equal(text, NCREMKMarkMode.FormatToString(NCREMKMarkMode.ConvertFromInteger(stored), LanguageFamily.En));
        }

        [Fact]
        public void Unknown_stored_mark_mode_formats_as_empty_text()
        {
            // A stored value of 3 has no mode text and formats as empty, and formatting without a
            // language falls back to the Chinese text.
            Assert.Equal(string.Empty, NCREMKMarkMode.FormatToString(NCREMKMarkMode.ConvertFromInteger(3)));
            Assert.Equal("手动的", NCREMKMarkMode.FormatToString(NCREMKMarkMode.MarkModeValue.Manual));
        }
    }
}

/*
 * Tests the Open XML spreadsheet readers on workbooks built entirely in memory. It covers a chart
 * series' theme colour name, conditional-format properties, auto-filter ranges from defined names,
 * subtotal detection and the workbook theme. Book creates the workbook and its sheets, then runs a
 * callback that adds workbook-level parts. Each test builds a param with a sheet name and property
 * key, then reads the KsAnswerOfString that param returns from the open document.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using S = DocumentFormat.OpenXml.Spreadsheet;

namespace TALVEVEX.DorsaLin.MsOffice.Tests
{
    public class ExcelOpenXmlTests
    {
        /// <summary>
        /// An in-memory workbook whose sheets are "Sheet1", "Sheet2"... (ids rId1, rId2...); more adds parts to it.
        /// </summary>
        private static SpreadsheetDocument Book(Action<WorkbookPart> more, params S.Worksheet[] sheets)
        {
            // The package exists only in a MemoryStream and is never written to disk.
            var doc = SpreadsheetDocument.Create(new MemoryStream(), DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook);
            WorkbookPart wb = doc.AddWorkbookPart();
            wb.Workbook = new S.Workbook(new S.Sheets());
            for (int i = 1; i <= sheets.Length; i++)
            {
                // Sheet i gets the name Sheeti, sheet id i and relationship id rIdi. The worksheet
                // part is created under that same id, so the Sheet entry resolves to its part.
                wb.Workbook.Sheets.Append(new S.Sheet { Name = "Sheet" + i, SheetId = (uint)i, Id = "rId" + i });
                wb.AddNewPart<WorksheetPart>("rId" + i).Worksheet = sheets[i - 1];
            }
            // more runs after the sheets exist, so it can add parts or append to the Workbook;
            // passing null skips it.
            more?.Invoke(wb);
            return doc;
        }

        private static S.Cell Cell(string reference, string text, string formula = null)
        {
            // Without a formula the cell is typed String. With a formula, DataType is left null
            // and text becomes the formula's cached value.
            return new S.Cell { CellReference = reference, DataType = formula == null ? S.CellValues.String : null, CellFormula = formula == null ? null : new S.CellFormula(formula), CellValue = new S.CellValue(text) };
        }

        /// <summary>The asked series has the tinted colour; a series before it has plain accent 6.</summary>
        [Theory]
        [InlineData(1, A.SchemeColorValues.Accent1, "蓝色 强调文字颜色 1,淡色 40%")]
        [InlineData(1, A.SchemeColorValues.FollowedHyperlink, " 已访问的超链接颜色,淡色 40%")]
        [InlineData(2, A.SchemeColorValues.Accent1, "蓝色 强调文字颜色 1,淡色 40%")]
        public void ChartSeriesTintOfThemeColourIsNamed(int series, A.SchemeColorValues scheme, string expected)
        {
            var sheet = new S.Worksheet(new S.SheetData());
            using (var doc = Book(wb => wb.AddNewPart<ThemePart>().Theme = new A.Theme { Name = "Office 主题" }, sheet))
            {
                ChartPart chart = sheet.WorksheetPart.AddNewPart<DrawingsPart>().AddNewPart<ChartPart>();
                // lumMod 60000 with lumOff 40000 is DrawingML for 60% of the colour plus 40%
                // toward white. The reader names that as 淡色 40% after the scheme colour's name.
                var bar = new C.BarChart(new C.BarChartSeries(new C.ChartShapeProperties(
                    new A.SolidFill(new A.SchemeColor(new A.LuminanceModulation { Val = 60000 }, new A.LuminanceOffset { Val = 40000 }) { Val = scheme }))));
                // For series 2, a plain Accent6 series is put in front, so the tinted series is
                // second and index 2 must step past the first.
                if (series == 2)
                    bar.PrependChild(new C.BarChartSeries(new C.ChartShapeProperties(new A.SolidFill(new A.SchemeColor { Val = A.SchemeColorValues.Accent6 }))));
                chart.ChartSpace = new C.ChartSpace(new C.Chart(new C.PlotArea(bar)));
                // FndChartIndex 1 picks the only chart under Sheet1's drawing part.
                var param = new ExcelParseParamOfChartsXml { SheetName = "Sheet1", FndChartIndex = 1, Find_SeriesIndex = series, OpvbKey = new OfficePropValueBase { PropKey = "SeriesInteriorSolidThemeColor" } };
                Assert.Equal(expected, ((KsAnswerOfString)param.GetKsAnswer(doc, "")).KsAnswerTxt);
            }
        }

        [Theory]
        [InlineData("FormatConditionsRank")]
        [InlineData("FormatConditionsColor")]
        [InlineData("FormatConditionsInteriorColor")]
        public void FormatConditionRuleWithoutThePropertyGivesNoAnswer(string key)
        {
            // One CellIs greater-than rule on A1:A3, whose differential format 0 holds only a bold
            // font, so rank, font colour and fill colour have nothing to report.
            var rule = new S.ConditionalFormattingRule(new S.Formula("1")) { Type = S.ConditionalFormatValues.CellIs, Operator = S.ConditionalFormattingOperatorValues.GreaterThan, FormatId = 0U, Priority = 1 };
            var sheet = new S.Worksheet(new S.SheetData(), new S.ConditionalFormatting(rule) { SequenceOfReferences = new DocumentFormat.OpenXml.ListValue<DocumentFormat.OpenXml.StringValue> { InnerText = "A1:A3" } });
            using (var doc = Book(wb => wb.AddNewPart<WorkbookStylesPart>().Stylesheet = new S.Stylesheet(new S.DifferentialFormats(new S.DifferentialFormat(new S.Font(new S.Bold())))), sheet))
            {
                var param = new ExcelParseParamOfFormatConditionXml { SheetName = "Sheet1", Row = "A1", Range = "A3", OpvbKey = new OfficePropValueBase { PropKey = key } };
                var answer = (KsAnswerOfString)param.GetKsAnswer(doc, "");
                // Both the answer and the error are null: a missing property counts as no answer,
                // not as a failure.
                Assert.Null(answer.KsAnswerTxt);
                Assert.Null(answer.ErrInfo);
            }
        }

        [Theory]
        [InlineData(true, "FilterDatabaseRange", "B1:B5")]
        [InlineData(false, "CriteriaRange", "")]
        public void FilterRangeIsReadForTheAskedSheetOrEmptyWithoutNames(bool names, string key, string expected)
        {
            // Each _FilterDatabase name is scoped by LocalSheetId, a 0-based sheet index. Sheet2
            // therefore matches the name with id 1, and the answer is B1:B5 without the sheet
            // prefix or $ signs.
            using (var doc = Book(names ? wb => wb.Workbook.Append(new S.DefinedNames(
                new S.DefinedName("Sheet1!$A$1:$A$3") { Name = "_xlnm._FilterDatabase", LocalSheetId = 0U },
                new S.DefinedName("Sheet2!$B$1:$B$5") { Name = "_xlnm._FilterDatabase", LocalSheetId = 1U })) : (Action<WorkbookPart>)null,
                new S.Worksheet(new S.SheetData()), new S.Worksheet(new S.SheetData())))
            {
                var param = new ExcelParseParamOfParaFontXml { SheetName = "Sheet2", OpvbKey = new OfficePropValueBase { PropKey = key } };
                // Without defined names the answer is the empty string, not null.
                Assert.Equal(expected, ((KsAnswerOfString)param.GetKsAnswer(doc, "")).KsAnswerTxt);
            }
        }

        [Theory]
        [InlineData("SummaryWay", "9")]
        [InlineData("SummaryItem", "Sales")]
        public void SubtotalIsFoundWhereTheUsedRangePassesColumnZ(string key, string expected)
        {
            // The dimension A1:AA4 and the AA1 cell put the used range past column Z; row 4 holds
            // the subtotal formula.
            var sheet = new S.Worksheet(new S.SheetDimension { Reference = "A1:AA4" }, new S.SheetData(
                new S.Row(Cell("A1", "Group"), Cell("B1", "Sales"), Cell("AA1", "Note")) { RowIndex = 1U },
                new S.Row(Cell("A2", "X"), Cell("B2", "10")) { RowIndex = 2U },
                new S.Row(Cell("A3", "X"), Cell("B3", "20")) { RowIndex = 3U },
                new S.Row(Cell("A4", "X 汇总"), Cell("B4", "30", "SUBTOTAL(9,B2:B3)")) { RowIndex = 4U }));
            using (var doc = Book(null, sheet))
            {
                var param = new ExcelParseParamOfSubtotalXml { SheetName = "Sheet1", OpvbKey = new OfficePropValueBase { PropKey = key } };
                // SummaryWay is SUBTOTAL's first argument, 9. SummaryItem is Sales, the row-1
                // header of column B, the column the formula sums.
                Assert.Equal(expected, ((KsAnswerOfString)param.GetKsAnswer(doc, "")).KsAnswerTxt);
            }
        }

        [Fact]
        public void ThemeOfWorkbookWithoutThemePartIsAnError()
        {
            using (var doc = Book(null, new S.Worksheet(new S.SheetData())))
            {
                var param = new ExcelParseParamOfWorkbookXml { Find = "Sheet1", OpvbKey = new OfficePropValueBase { PropKey = "Theme" } };
                // With no ThemePart, the Theme key returns an error text instead of a theme name.
                Assert.Equal("不存在主题！", ((KsAnswerOfString)param.GetKsAnswer(doc, "")).ErrInfo);
            }
        }
    }
}

/*
 * Tests the scoring of Word, Excel and PowerPoint answer files, both end to end and one reader at
 * a time. xUnit builds a new instance for each test, so each test gets its own temp folder holding
 * the three answer files from OfficeFiles, and Dispose deletes that folder. The end-to-end tests
 * build scoring XML with Point and Score: Score writes it to score.xml in the same folder and
 * hands that folder to the parser as both the answer folder and the working folder. The other
 * tests open an answer file themselves and call one find-parse parameter's GetKsAnswer directly.
 * The last two tests check which parser the factories pick.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.Com;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Excel.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.PowerPoint.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Excel;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse.Word;
using Xunit;

namespace TALVEVEX.DorsaLin.MsOffice.Tests
{
    public class MsOfficeTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test instance its own folder, so tests running in parallel
        /// never overwrite each other's answer files or score.xml.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "msoffice-" + Guid.NewGuid().ToString("N"));

        public MsOfficeTests()
        {
            // The folder must exist before OfficeFiles writes into it, and every test relies on
            // these three fixed file names.
            Directory.CreateDirectory(dir);
            OfficeFiles.Docx(Path.Combine(dir, "answer.docx"));
            OfficeFiles.Xlsx(Path.Combine(dir, "answer.xlsx"));
            OfficeFiles.Pptx(Path.Combine(dir, "answer.pptx"));
        }

        public void Dispose()
        {
            // The recursive delete removes the answer files and score.xml together, along with
            // anything a test added.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Builds one scoring point worth FullScore 2 and puts wepType in both WepName and WepType.
        /// findAttrs goes into FindParams as raw text and answer becomes the expected Value.
        /// Nothing is escaped, so no argument may hold a single quote or markup.
        /// </summary>
        private static string Point(string wepType, string findAttrs, string answer)
        {
            return "<Point WepName='" + wepType + "' WepType='" + wepType + "'><MarkRuleGroup RuleOperType='0' FullScore='2'><MarkRule>"
                + "<FindParams " + findAttrs + "/><StdAnswer AnsType='0'><Value>" + answer + "</Value></StdAnswer></MarkRule></MarkRuleGroup></Point>";
        }

        /// <summary>
        /// Writes a scoring XML of one file group and scores the answer folder through the parser and QuestOfOffice.
        /// </summary>
        private double Score(string file, int officeType, int parseType, out string desc, params string[] points)
        {
            // officeType picks the application (1 Word, 2 Excel, 3 PowerPoint in these tests) and
            // parseType picks the reader (2 OpenXml, 1 COM). The file is written again on each
            // call.
            string xml = Path.Combine(dir, "score.xml");
            File.WriteAllText(xml, "<QuestItem QuestCode='T1'><File FileName='" + file + "' OfficeType='" + officeType + "' ParseType='"
                + parseType + "'>" + string.Concat(points) + "</File></QuestItem>");
            // dir is passed for both folders, so the answer file named in FileName is looked up
            // next to score.xml. desc collects the verdict for each point, and the tests search it
            // for 【正确】 and 【错误】.
            return new OfficeParseQuestScoreXml().ParseXml(xml, 0).CalcFinalScore(dir, dir, out desc);
        }

        [Fact]
        public void WordAnswerIsScoredByOpenXml()
        {
            string desc;
            // The run's size is 28 half-points, so 14 matches and earns 2. The run is red, not
            // 0000FF, so the second point fails and the total is 2 of 4.
            double score = Score("answer.docx", 1, 2, out desc,
                Point("ParaFind", "PropKey='Points' Para='1' Find='Hello'", "14"),
                Point("ParaFind", "PropKey='FontColor' Para='1' Find='Hello'", "0000FF"));
            Assert.Equal(2, score);
            Assert.Contains("【正确】", desc);
            Assert.Contains("【错误】", desc);
        }

        [Fact]
        public void ExcelAnswerIsScoredByOpenXml()
        {
            string desc;
            // A1 reads Total through the shared string table, but A2 holds 42, not 41, so only one
            // of the two points scores.
            double score = Score("answer.xlsx", 2, 2, out desc,
                Point("ParaFind", "PropKey='FindContent' SheetName='Sheet1' Row='A1'", "Total"),
                Point("ParaFind", "PropKey='FindContent' SheetName='Sheet1' Row='A2'", "41"));
            Assert.Equal(2, score);
            Assert.Contains("【错误】", desc);
        }

        [Fact]
        public void PowerPointAnswerIsScoredByOpenXml()
        {
            string desc;
            // Slide 1 has a circle gradient and slide 2 a linear one, so only the first point's 2
            // are earned.
            double score = Score("answer.pptx", 3, 2, out desc,
                Point("Transition", "PropKey='GradientPath' SlideNum='1'", "Circle"),
                Point("Transition", "PropKey='GradientPath' SlideNum='2'", "Circle"));
            Assert.Equal(2, score);
            Assert.Contains("【错误】", desc);
        }

        [Fact]
        public void ComPathEndsInItsHandledFailureWhereNoOfficeRuns()
        {
            string desc;
            // With parseType 1 the Word file goes to the COM reader. Where Office is not
            // installed, the test expects the failure to come out as ScoringFileErrorException
            // rather than as any other exception.
            Assert.Throws<ScoringFileErrorException>(() => Score("answer.docx", 1, 1, out desc,
                Point("ParaFind", "PropKey='Points' Para='1' Find='Hello'", "14")));
        }

        /// <summary>
        /// Points halves the stored w:sz value, so 28 becomes 14. FontSpacing returns the stored
        /// value 20 as it is. Text the paragraph lacks comes back as a message in KsAnswerTxt, not
        /// as an error.
        /// </summary>
        [Theory]
        [InlineData("Points", "Hello", "14")]
        [InlineData("FontColor", "Hello", "FF0000")]
        [InlineData("FontSpacing", "Hello", "20")]
        [InlineData("FontColor", "Bye", "全文中没有Bye信息")]
        public void WordRunFormatIsReadFromTheRunHoldingTheText(string key, string find, string expected)
        {
            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "answer.docx"), false))
            {
                var param = new WordParseParamOfParaFindXml { Para = 1, Find = find, OpvbKey = new OfficePropValueBase { PropKey = key } };
                Assert.Equal(expected, ((KsAnswerOfString)param.GetKsAnswer(doc.MainDocumentPart, dir)).KsAnswerTxt);
            }
        }

        [Fact]
        public void WordParagraphPastTheEndIsReportedAsNotFound()
        {
            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "answer.docx"), false))
            {
                // Para is 1-based, and the document has a single paragraph, so Para 2 gives the
                // same not-found text as missing text does.
                var param = new WordParseParamOfParaFindXml { Para = 2, Find = "Hello", OpvbKey = new OfficePropValueBase { PropKey = "FillTextEffect" } };
                Assert.Equal("全文中没有Hello信息", ((KsAnswerOfString)param.GetKsAnswer(doc.MainDocumentPart, dir)).KsAnswerTxt);
            }
        }

        /// <summary>
        /// A1 reads through the shared string, A3's stored 1 reads as TRUE, and A4 gives its cached
        /// 180 even though B2:B3 are empty. With SheetNameAlias 1 the missing name 'Other' still
        /// reaches Sheet1's A2. With 2 the name must match, so the text is null and ErrInfo names
        /// the sheet.
        /// </summary>
        [Theory]
        [InlineData("Sheet1", 1, "A1", "Total", null)]
        [InlineData("Sheet1", 1, "A2", "42", null)]
        [InlineData("Sheet1", 1, "A3", "TRUE", null)]
        [InlineData("Sheet1", 1, "A4", "180", null)]
        [InlineData("Other", 1, "A2", "42", null)]
        [InlineData("Other", 2, "A2", null, "不存在'Other'Sheet")]
        public void ExcelCellIsFoundByNameOrSheetPosition(string sheet, int alias, string cell, string expected, string error)
        {
            using (var doc = SpreadsheetDocument.Open(Path.Combine(dir, "answer.xlsx"), false))
            {
                var param = new ExcelParseParamOfParaFindXml { SheetName = sheet, SheetNameAlias = alias, Row = cell, OpvbKey = new OfficePropValueBase { PropKey = "FindContent" } };
                var answer = (KsAnswerOfString)param.GetKsAnswer(doc, dir);
                Assert.Equal(expected, answer.KsAnswerTxt);
                Assert.Equal(error, answer.ErrInfo);
            }
        }

        /// <summary>
        /// The range comes from the _xlnm._FilterDatabase defined name without the sheet prefix and
        /// the $ signs: Sheet1!$A$1:$A$3 gives A1:A3. No criteria name exists, so CriteriaRange
        /// gives an empty string rather than null.
        /// </summary>
        [Theory]
        [InlineData("FilterDatabaseRange", "A1:A3")]
        [InlineData("CriteriaRange", "")]
        public void ExcelFilterRangesAreReadFromTheDefinedNames(string key, string expected)
        {
            using (var doc = SpreadsheetDocument.Open(Path.Combine(dir, "answer.xlsx"), false))
            {
                var param = new ExcelParseParamOfParaFontXml { SheetName = "Sheet1", OpvbKey = new OfficePropValueBase { PropKey = key } };
                Assert.Equal(expected, ((KsAnswerOfString)param.GetKsAnswer(doc, dir)).KsAnswerTxt);
            }
        }

        /// <summary>
        /// SlideNum counts slides in SlideIdList order, starting at 1. 3 exceeds the two slides,
        /// which gives a null text and an error message rather than an exception.
        /// </summary>
        [Theory]
        [InlineData(1, "Circle", null)]
        [InlineData(2, "Linear", null)]
        [InlineData(3, null, "SlideNum个数'3'大于考生作答幻灯片数量'2'。")]
        public void SlideBackgroundGradientIsReadPerSlide(int slide, string expected, string error)
        {
            var param = new PptParseParamOfTransitionXml { SlideNum = slide, OpvbKey = new OfficePropValueBase { PropKey = "GradientPath" } };
            var answer = (KsAnswerOfString)param.GetKsAnswer(Path.Combine(dir, "answer.pptx"), dir);
            Assert.Equal(expected, answer.KsAnswerTxt);
            Assert.Equal(error, answer.ErrInfo);
        }

        /// <summary>
        /// A text box's character spacing in points, and one column where it sets no count.
        /// </summary>
        [Theory]
        [InlineData("Spacing", "1.5")]
        [InlineData("ParagraphColumnCount", "1")]
        public void SlideTextSpacingAndUnsetColumnCountAreRead(string key, string expected)
        {
            // The run's stored spacing is 150 hundredths of a point, which reads as 1.5.
            var param = new PptParseParamOfSlideFindXml { SlideNum = 1, TextFrame = 1, Find = "Note", OpvbKey = new OfficePropValueBase { PropKey = key } };
            Assert.Equal(expected, ((KsAnswerOfString)param.GetKsAnswer(Path.Combine(dir, "answer.pptx"), dir)).KsAnswerTxt);
        }

        [Fact]
        public void UnknownPropertyKeyGivesAnErrorNotAnException()
        {
            using (var doc = WordprocessingDocument.Open(Path.Combine(dir, "answer.docx"), false))
            {
                var param = new WordParseParamOfParaFindXml { Para = 1, Find = "Hello", OpvbKey = new OfficePropValueBase { PropKey = "NoSuchKey" } };
                Assert.Equal("不支持的属性类型！", ((KsAnswerOfString)param.GetKsAnswer(doc.MainDocumentPart, dir)).ErrInfo);
            }
        }

        /// <summary>
        /// The same rule name maps to different parsers depending on the office type (written
        /// paraFind in the Excel case). An unknown rule name gives null rather than an exception.
        /// </summary>
        [Theory]
        [InlineData(1, "ParaFind", 2, typeof(ParseScoringOfParaFind))]
        [InlineData(2, "paraFind", 2, typeof(ParseScoringOfExcelParaFind))]
        [InlineData(2, "Chart", 1, typeof(ParseScoringOfExcelCharts))]
        [InlineData(1, "NoSuchRule", 1, null)]
        public void RuleTypeAndOfficeTypePickTheParser(int officeType, string wepType, int parseType, Type expected)
        {
            var parser = MsOfficeXmlSimpleFactory.GetParserByType(officeType, wepType, parseType);
            Assert.Equal(expected, parser == null ? null : parser.GetType());
        }

        [Fact]
        public void ExcelParseTypeOnePicksComAndOthersOpenXmlOrNone()
        {
            Assert.IsType<ExcelParseParamOfParaFindCom>(ExcelParseTypeFactory.GetParserOfExcelParaFindByType(1));
            Assert.IsType<ExcelParseParamOfParaFindXml>(ExcelParseTypeFactory.GetParserOfExcelParaFindByType(2));
            // The border reader has no OpenXml form, so type 2 throws instead of returning null.
            Assert.Throws<NotImplementedException>(() => ExcelParseTypeFactory.GetParserOfExcelBorderByType(2));
        }
    }
}

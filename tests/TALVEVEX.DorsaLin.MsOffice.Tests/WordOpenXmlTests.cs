/*
 * Builds one small Word package by hand with the OpenXml SDK, checks what the Word find-parse
 * parameters answer on it, and runs one scoring pass through the quest XML parser. Each test
 * instance gets its own temp folder, which the constructor makes and Dispose removes with
 * everything in it. Answer rewrites answer.docx through Docx, which writes raw XML into the main,
 * styles and theme parts with Write. It then hands the main part to the parameter, together with
 * the property key that picks the check. Every document is disposed before Dispose runs, so no
 * file is still open when the folder is deleted.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;
using TALVEVEX.DorsaLin.MsOffice.FindParse.Word.OpenXml;
using TALVEVEX.DorsaLin.MsOffice.QuestXmlParse;
using Xunit;

namespace TALVEVEX.DorsaLin.MsOffice.Tests
{
    /// <summary>
    /// Word checks read with OpenXml on a document as Word writes it.
    /// </summary>
    public class WordOpenXmlTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the GUID gives every test its own folder
        /// and no test sees another's answer.docx.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "wordxml-" + Guid.NewGuid().ToString("N"));

        public WordOpenXmlTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// These declarations go on the root of each part so the raw strings can use the w, mc, wp,
        /// a, wps and w14 prefixes; a prefix used without a declaration here would leave the part
        /// unreadable as XML.
        /// </summary>
        private const string Ns = " xmlns:w='http://schemas.openxmlformats.org/wordprocessingml/2006/main'"
            + " xmlns:mc='http://schemas.openxmlformats.org/markup-compatibility/2006'"
            + " xmlns:wp='http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing'"
            + " xmlns:a='http://schemas.openxmlformats.org/drawingml/2006/main'"
            + " xmlns:wps='http://schemas.microsoft.com/office/word/2010/wordprocessingShape'"
            + " xmlns:w14='http://schemas.microsoft.com/office/word/2010/wordml'";

        /// <summary>
        /// A table first in the body (no width; of its borders only the inside horizontal one at
        /// table level, and the cell's right one), a paragraph
        /// with properties but no mark run properties, a title paragraph in 黑体, a merge field,
        /// a text box without a text warp, a paragraph of runs with text effects (7) and a
        /// hyperlink field (8); the Normal style is the default one, and there is a theme but no
        /// header.
        /// </summary>
        private static void Docx(string path)
        {
            // Disposing the package at the end of the using block writes the parts to disk, and
            // Answer opens the file only after this returns.
            using (var doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                // Paragraphs are counted through the whole body, as the Para tests expect: the
                // table cell's 'Row 12' is 1, 'Intro' 2, 'Title' 3 and the merge field 4. The text
                // box paragraph and the one inside it are 5 and 6, the effect runs 7 and the
                // hyperlink 8.
                Write(main, "<w:document" + Ns + "><w:body>"
                    + "<w:tbl><w:tblPr><w:tblStyle w:val='TableGrid'/><w:tblBorders><w:insideH w:val='single'/></w:tblBorders></w:tblPr>"
                    + "<w:tblGrid><w:gridCol w:w='2000'/></w:tblGrid><w:tr><w:tc><w:tcPr><w:tcBorders><w:right w:val='single'/></w:tcBorders></w:tcPr>"
                    + "<w:p><w:r><w:t>Row 12</w:t></w:r></w:p></w:tc></w:tr></w:tbl>"
                    + "<w:p><w:pPr><w:jc w:val='center'/></w:pPr><w:r><w:t>Intro</w:t></w:r></w:p>"
                    + "<w:p><w:pPr><w:rPr><w:rFonts w:eastAsia='黑体'/></w:rPr></w:pPr><w:r><w:t>Title</w:t></w:r></w:p>"
                    + "<w:p><w:fldSimple w:instr=' MERGEFIELD Name '><w:r><w:t>«Name»</w:t></w:r></w:fldSimple></w:p>"
                    + "<w:p><w:r><mc:AlternateContent><mc:Choice Requires='wps'><w:drawing><wp:inline><a:graphic><a:graphicData>"
                    + "<wps:wsp><wps:txbx><w:txbxContent><w:p><w:r><w:t>Box</w:t></w:r></w:p></w:txbxContent></wps:txbx><wps:bodyPr/></wps:wsp>"
                    + "</a:graphicData></a:graphic></wp:inline></w:drawing></mc:Choice></mc:AlternateContent></w:r></w:p>"
                    + "<w:p><w:r><w:rPr><w:b/><w:color w:val='auto'/></w:rPr><w:t>Auto</w:t></w:r>"
                    + "<w:r><w:rPr><w14:textFill><w14:solidFill><w14:schemeClr w14:val='accent1'/></w14:solidFill></w14:textFill></w:rPr><w:t>Accent</w:t></w:r>"
                    + "<w:r><w:rPr><w14:textOutline w14:w='9525'><w14:solidFill><w14:srgbClr w14:val='FF0000'/></w14:solidFill></w14:textOutline></w:rPr><w:t>Solid</w:t></w:r>"
                    + "<w:r><w:rPr><w14:textOutline w14:w='9525'><w14:gradFill><w14:gsLst><w14:gs w14:pos='0'><w14:schemeClr w14:val='accent1'/></w14:gs>"
                    + "<w14:gs w14:pos='100000'><w14:schemeClr w14:val='accent2'/></w14:gs></w14:gsLst><w14:lin w14:ang='5400000' w14:scaled='0'/></w14:gradFill>"
                    + "</w14:textOutline></w:rPr><w:t>Stops</w:t></w:r></w:p>"
                    + "<w:p><w:r><w:fldChar w:fldCharType='begin'/></w:r><w:r><w:instrText> HYPERLINK \"http://example.com/\" </w:instrText></w:r>"
                    + "<w:r><w:fldChar w:fldCharType='separate'/></w:r><w:r><w:rPr><w:rStyle w:val='Hyperlink'/></w:rPr><w:t>Link</w:t></w:r>"
                    + "<w:r><w:fldChar w:fldCharType='end'/></w:r></w:p>"
                    + "<w:sectPr/></w:body></w:document>");
                // The only style is the default paragraph style, with id 'a' and name 'Normal'.
                // 'Intro' has no pStyle, so FindStyleName with Find_Result 'Normal' relies on this
                // default's name, and the Hyperlink run style has no definition at all.
                Write(main.AddNewPart<StyleDefinitionsPart>(), "<w:styles" + Ns + "><w:style w:type='paragraph' w:default='1' w:styleId='a'>"
                    + "<w:name w:val='Normal'/></w:style></w:styles>");
                // The theme carries a name and no colour scheme.
                Write(main.AddNewPart<ThemePart>(), "<a:theme xmlns:a='http://schemas.openxmlformats.org/drawingml/2006/main' name='Office Theme'/>");
            }
        }

        /// <summary>
        /// FileMode.Create replaces whatever the part held, and StreamWriter's default UTF-8
        /// encoding carries the 黑体 font name; disposing the writer flushes it before the package is
        /// saved.
        /// </summary>
        private static void Write(OpenXmlPart part, string xml)
        {
            using (var writer = new StreamWriter(part.GetStream(FileMode.Create)))
            {
                writer.Write(xml);
            }
        }

        /// <summary>
        /// Rebuilds answer.docx on every call, overwriting the previous one, and sets on the given
        /// parameter the property key that selects the check. It then opens the file read-only; the
        /// cast throws if a check answers with another answer type.
        /// </summary>
        private KsAnswerOfString Answer(AbstractFindParseParam param, string key)
        {
            string file = Path.Combine(dir, "answer.docx");
            Docx(file);
            param.OpvbKey = new OfficePropValueBase { PropKey = key };
            using (var doc = WordprocessingDocument.Open(file, false))
            {
                return (KsAnswerOfString)param.GetKsAnswer(doc.MainDocumentPart, dir);
            }
        }

        [Theory]
        [InlineData("InSertMERGEFIELD", "", "Name,")]
        [InlineData("FindSectionType", "nextPage", "false")]
        [InlineData("FindStyleName", "Intro", "true")]
        [InlineData("ParaTitleNotFont", "Title", "true")]
        [InlineData("PresetTextWrap", "Box", "")]
        [InlineData("HeaderStyle", "", "")]
        public void WordDocumentAndTextBoxChecksAnswerOnAPlainDocument(string key, string find, string expected)
        {
            // The key picks the parameter class: the text box and header checks have their own,
            // and every other key goes to the document parameter with 'Normal' as the style name
            // to find. Worked cases: the merge field answers with its name and a trailing comma,
            // 'Name,'; the empty sectPr gives 'false' for nextPage; and with no header part the
            // answer is empty text.
            KsAnswerOfString answer = Answer(key == "PresetTextWrap" ? (AbstractFindParseParam)new WordParseParamOfTextFrameFindXml { Find = find }
                : key == "HeaderStyle" ? (AbstractFindParseParam)new WordParseParamOfPageSetupXml()
                : new WordParseParamOfDocumentXml { Find = find, Find_Result = "Normal" }, key);
            Assert.Equal(expected, answer.KsAnswerTxt);
        }

        /// <summary>
        /// A run with no run properties (plain text, "Intro" in paragraph 2) has no reflection.
        /// </summary>
        [Fact]
        public void PlainRunHasNoReflection()
        {
            Assert.Equal("false", Answer(new WordParseParamOfParaFindXml { Para = 2, Find = "Intro" }, "IsTextEffectReflectionExist").KsAnswerTxt);
        }

        /// <summary>
        /// Paragraph 7: "Auto" has no size and the automatic colour, "Accent" a scheme-colour text
        /// fill but no run colour, "Solid" a solid outline and "Stops" a gradient outline whose
        /// stops are scheme colours; the hyperlink field of paragraph 8 is coloured by its style.
        /// </summary>
        [Theory]
        [InlineData("Points", 7, "Auto", "")]
        [InlineData("FillTextEffect", 7, "Auto", "纯色填充 - 自动配色默认值；通常为黑色")]
        [InlineData("FillTextEffect", 7, "Accent", "纯色填充 - 第五列, 强调文字颜色 1")]
        [InlineData("TextOutlineColor", 7, "Solid", "无")]
        [InlineData("TextOutlineColor", 7, "Stops", "0_accent1100000_accent2|线性|方向角度:5400000")]
        [InlineData("HyperlinkColor", 8, "Link", null)]
        public void WordRunChecksAnswerOnRunsWithoutDirectFormatting(string key, int para, string find, string expected)
        {
            // 'Link' is expected to give null text, not an empty string; its only property is the
            // Hyperlink run style, which the styles part does not define.
            Assert.Equal(expected, Answer(new WordParseParamOfParaFindXml { Para = para, Find = find }, key).KsAnswerTxt);
        }

        [Theory]
        [InlineData("FindTableInnerText", 1, @"row\d+", "true", null)]
        [InlineData("TableWidth", 1, "", "自动", null)]
        [InlineData("OutsideLineStyle", 1, null, "", null)]
        [InlineData("InsideLineStyle", 1, null, "single", null)]
        [InlineData("OutsideLine_ThemeColor", 2, null, null, "未找到指定的表格")]
        public void WordTableChecksAnswerOnAPlainTable(string key, int table, string find, string expected, string error)
        {
            // A non-null find selects the row and column parameter with Count 1; otherwise the
            // plain table parameter is used. Cases on the one table: the lower-case pattern row\d+
            // is expected to match the cell text 'Row 12', and with no tblW the width answer is
            // '自动'. Only insideH sits at table level, so the outside style is empty while the
            // inside one is 'single'. Table 2 does not exist and gives an error with null text.
            KsAnswerOfString answer = Answer(find != null ? (AbstractFindParseParam)new WordParseParamOfTableTestRowColXml { TableNo = table, Find = find, Count = 1 }
                : new WordParseParamOfTableTestXml { TableNo = table }, key);
            Assert.Equal(expected, answer.KsAnswerTxt);
            Assert.Equal(error, answer.ErrInfo);
        }

        /// <summary>
        /// The answer file is looked up by its last extension when the exact name is missing; a
        /// missing name without a dot is reported, not thrown.
        /// </summary>
        [Theory]
        [InlineData("exam.answer 1.docx", 2, "开始评分文件：'exam.answer1.docx'")]
        [InlineData("answer", 0, "不存在，评分继续")]
        public void AnswerFileIsFoundByItsLastExtension(string fileName, double expected, string report)
        {
            // Only exam.answer1.docx exists, while the rule asks for 'exam.answer 1.docx' with a
            // space. The first case expects that name to be found, scored the full 2 and named in
            // the report. 'answer' has no dot and is expected to score 0 with a report instead of
            // an exception.
            OfficeFiles.Docx(Path.Combine(dir, "exam.answer1.docx"));
            string xml = Path.Combine(dir, "score.xml");
            File.WriteAllText(xml, "<QuestItem QuestCode='T1'><File FileName='" + fileName + "' OfficeType='1' ParseType='2'>"
                + "<Point WepName='ParaFind' WepType='ParaFind'><MarkRuleGroup RuleOperType='0' FullScore='2'><MarkRule>"
                + "<FindParams PropKey='Points' Para='1' Find='Hello'/><StdAnswer AnsType='0'><Value>14</Value></StdAnswer></MarkRule></MarkRuleGroup></Point></File></QuestItem>");
            string desc;
            // The same folder serves as the candidates' file path and as the scoring resource
            // path.
            Assert.Equal(expected, new OfficeParseQuestScoreXml().ParseXml(xml, 0).CalcFinalScore(dir, dir, out desc));
            Assert.Contains(report, desc);
        }
    }
}

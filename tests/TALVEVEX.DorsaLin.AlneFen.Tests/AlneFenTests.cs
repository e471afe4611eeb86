/*
 * Tests the WPS, spreadsheet and presentation scoring paths without the office applications. It
 * covers parsing rule XML into a quest, choosing parsers by document kind and rule type, size and
 * unit conversions, and how the checkers treat the object they are given. Word COM interfaces are
 * implemented by DocOfTables, a RealProxy whose every call returns the proxy itself, and by
 * TableOfOneCell, whose members return ExpandoObjects so that dynamic member access reaches a
 * cell's Range.Text.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using TALVEVEX.DorsaLin.AlneFen.AlneFenCommon;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Et;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wpp;
using TALVEVEX.DorsaLin.AlneFen.FindParse.Wps.Com;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Et;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wpp;
using TALVEVEX.DorsaLin.AlneFen.QuestXmlParse.Wps;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.Office;
using Xunit;
using W = Microsoft.Office.Interop.Word;

namespace TALVEVEX.DorsaLin.AlneFen.Tests
{
    public class AlneFenTests
    {
        [Fact]
        public void WpsScoringReachesTheApplicationStartAndReportsItsFailure()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alnefen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The answer file exists and is not empty, so scoring goes past the file checks.
                // The test expects ScoringFileErrorException from CalcFinalScore.
                File.WriteAllText(Path.Combine(dir, "answer.wps"), "not empty");
                string xml = Path.Combine(dir, "score.xml");
                File.WriteAllText(xml, "<QuestItem QuestCode='W1'><File FileName='answer.wps' OfficeType='4' ParseType='1'>"
                    + "<Point WepName='p' WepType='ParaFind' IsSingleMarkRule='0'><MarkRuleGroup RuleOperType='0' FullScore='2'><MarkRule>"
                    + "<FindParams PropKey='Bold' Para='1' Find='Hello'/><StdAnswer AnsType='0'><Value>true</Value></StdAnswer>"
                    + "</MarkRule></MarkRuleGroup></Point></File></QuestItem>");
                string desc;
                var quest = new AlneFenParseQuestScoreXml().ParseXml(xml, 0);
                Assert.Throws<ScoringFileErrorException>(() => quest.CalcFinalScore(dir, dir, out desc));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingAnswerFileWithoutExtensionIsReportedAndScoringGoesOn()
        {
            string dir = Path.Combine(Path.GetTempPath(), "alnefen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string xml = Path.Combine(dir, "score.xml");
                // FileName has no extension and no such file exists. The quest scores 0 and its
                // description says scoring continues, rather than throwing.
                File.WriteAllText(xml, "<QuestItem QuestCode='W1'><File FileName='answer' OfficeType='4' ParseType='1'>"
                    + "<Point WepName='p' WepType='ParaFind' IsSingleMarkRule='0'><MarkRuleGroup RuleOperType='0' FullScore='2'><MarkRule>"
                    + "<FindParams PropKey='Bold' Para='1' Find='Hello'/><StdAnswer AnsType='0'><Value>true</Value></StdAnswer>"
                    + "</MarkRule></MarkRuleGroup></Point></File></QuestItem>");
                string desc, descError;
                var quest = new AlneFenParseQuestScoreXml().ParseXml(xml, 0);
                Assert.Equal(0, quest.CalcFinalScore(dir, dir, out desc));
                Assert.Contains("不存在，评分继续", desc);
                // The overload with two out strings puts the same message in descError.
                Assert.Equal(0, quest.CalcFinalScore(dir, dir, out desc, out descError));
                Assert.Contains("不存在，评分继续", descError);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Theory]
        [InlineData(4, "parafind", typeof(WpsParseScoringOfParaFind))]
        [InlineData(5, "ParaFind", typeof(EtParseScoringOfParaFind))]
        [InlineData(5, "Border", typeof(EtParseScoringOfBorder))]
        [InlineData(6, "Transition", typeof(WppParseScoringOfTransition))]
        [InlineData(4, "Border", null)]
        [InlineData(1, "ParaFind", null)]
        public void DocumentKindAndRuleTypePickTheParser(int officeType, string wepType, Type expected)
        {
            // As the expected types show, office type 4 gives the Wps parsers, 5 the Et parsers
            // and 6 the Wpp parsers. Border gives null under type 4, type 1 gives null for
            // ParaFind, and lower-case parafind still matches.
            var parser = AlneFenXmlSimpleFactory.GetParserByType(officeType, wepType, 1);
            Assert.Equal(expected, parser == null ? null : parser.GetType());
        }

        [Theory]
        [InlineData("42", "初号")]
        [InlineData("10.5", "五号")]
        [InlineData("10.50", "10.50")]
        [InlineData("9999999", "混合型")]
        public void PointSizeTextBecomesItsChineseSizeName(string size, string expected)
        {
            // The size text is replaced in place through ref. 10.50 stays as written, so the
            // lookup is on the text rather than its numeric value; 9999999 maps to the mixed-size
            // name.
            PublicFuncOfAlneFen.Wps_FontNumb(ref size);
            Assert.Equal(expected, size);
        }

        [Theory]
        [InlineData(595.3f, 21.0)]
        [InlineData(0f, 0.0)]
        public void PointsBecomeCentimetres(float points, double cm)
        {
            // At 72 points per inch and 2.54 cm per inch, 595.3 pt is about 21.0009 cm, so exact
            // equality with 21.0 needs PToCm to round its result.
            Assert.Equal(cm, AlneFenConvert.PToCm(points));
        }

        [Fact]
        public void CheckersRefuseAnObjectThatIsNotTheirDocument()
        {
            // Both the WPS checker and the spreadsheet checker refuse a string path, where a
            // document object is expected, with IllegalMarkParamException.
            var key = new OfficePropValueBase { PropKey = "Bold" };
            Assert.Throws<IllegalMarkParamException>(() => new WpsParseParamOfParaFindCom { OpvbKey = key }.GetKsAnswer("file.docx", ""));
            Assert.Throws<IllegalMarkParamException>(() => new EtParseParamOfParaFindCom { OpvbKey = key }.GetKsAnswer("file.xlsx", ""));
        }

        [Fact]
        public void WpsCellTextIsReadFromTheNumberedTable()
        {
            // The proxy is cast to W._Document. Reading its Tables goes through Invoke, which
            // hands back the proxy, and the proxy then answers as a W.Tables holding the two
            // tables.
            var doc = (W._Document)new DocOfTables(new TableOfOneCell("first"), new TableOfOneCell("second")).GetTransparentProxy();
            // TableNo 1 picks the first table, because the indexer subtracts 1.
            var param = new WpsParseParamOfTableTestCom { OpvbKey = new OfficePropValueBase { PropKey = "FindCellText" }, TableNo = 1 };
            Assert.Equal("first", ((KsAnswerOfString)param.GetKsAnswer(doc, "")).KsAnswerTxt);
        }

        [Fact]
        public void SlideFindTakesThePictureFrameFromItsFrameAttribute()
        {
            var xml = new XmlDocument();
            xml.LoadXml("<MarkRuleGroup FullScore='1'><MarkRule><FindParams PropKey='PicFrameExist' SlideNum='1' PicFrame='2'/>"
                + "<StdAnswer AnsType='0'><Value>true</Value></StdAnswer></MarkRule></MarkRuleGroup>");
            // PaseSrXml parses the MarkRuleGroup element. Its first sub-rule's find parameters
            // carry PicFrame 2 from the PicFrame attribute, not SlideNum's 1.
            var group = (ScoringRuleBase)new WppParseScoringOfSlideFind().PaseSrXml(xml.DocumentElement);
            Assert.Equal(2, ((WppParseParamOfSlideFindCom)((ScoringRuleBase)group.GetSubScoringRule()[0]).FindParseParam).PicFrame);
        }

        /// <summary>A document that answers only its Tables, the one member the table test reads first.</summary>
        private class DocOfTables : RealProxy, W.Tables
        {
            private readonly List<W.Table> tables;
            /// <summary>
            /// base(typeof(W._Document)) makes the transparent proxy castable to the document
            /// interface.
            /// </summary>
            public DocOfTables(params W.Table[] tables) : base(typeof(W._Document)) { this.tables = new List<W.Table>(tables); }
            /// <summary>
            /// Every method call on the proxy returns this object with no out arguments, so any
            /// member read on the document, Tables included, yields the DocOfTables.
            /// </summary>
            public override IMessage Invoke(IMessage msg) { return new ReturnMessage(this, null, 0, null, (IMethodCallMessage)msg); }
            /// <summary>
            /// Indexing starts at 1: index 1 returns tables[0], and index2 is ignored.
            /// </summary>
            public dynamic this[object index, object index2 = null] { get { return tables[(int)index - 1]; } }
            public dynamic Count { get { return tables.Count; } set { } }
            public System.Collections.IEnumerator GetEnumerator() { return tables.GetEnumerator(); }
        }

        private class TableOfOneCell : W.Table
        {
            private readonly string text;
            public TableOfOneCell(string text) { this.text = text; }
            /// <summary>
            /// Builds an ExpandoObject with a single member, so dynamic code reading .name gets
            /// value.
            /// </summary>
            private static dynamic With(string name, object value) { IDictionary<string, object> o = new ExpandoObject(); o[name] = value; return o; }
            /// <summary>
            /// Every cell, whatever coordinates are asked for, has Range.Text equal to the table's
            /// text.
            /// </summary>
            public dynamic Cell(params object[] args) { return With("Range", With("Text", text)); }
            /// <summary>
            /// The table reports one row and one column; assignments are ignored.
            /// </summary>
            public dynamic Rows { get { return With("Count", 1); } set { } }
            public dynamic Columns { get { return With("Count", 1); } set { } }
            public dynamic AllowAutoFit { get; set; }
            public dynamic AutoFormatType { get; set; }
            public dynamic PreferredWidthType { get; set; }
            public W.Range Range { get; set; }
        }
    }
}

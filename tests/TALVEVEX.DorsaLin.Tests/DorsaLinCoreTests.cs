/*
 * Tests the scoring core without any Office file. DictParam answers from a string dictionary by
 * its Key, and DictRuleParser builds one from each FindParams' Find attribute. Point parses a
 * MarkRuleGroup into a ScorePointDefineOfMsOffice whose GetScore takes that dictionary as the
 * answer source. Other tests drive string comparison, Quest file checks, scoring-file encryption,
 * process killing, file encodings and number helpers directly, and each instance has its own temp
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.DorsaLinRule.BaseClass;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.DorsaLinRule.StdAnswer;
using TALVEVEX.DorsaLin.ScoringRule;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using Xunit;

namespace TALVEVEX.DorsaLin.Tests
{
    /// <summary>Reads the answer named by the rule's Find attribute from a dictionary.</summary>
    public class DictParam : AbstractFindParseParam
    {
        public string Key;
        public override IKsAnswer GetKsAnswer(object obj, string scoringResourcePath)
        {
            // The dictionary must hold every key a rule names; a missing key throws
            // KeyNotFoundException from the indexer instead of giving an answer error.
            return new KsAnswerOfString { KsAnswerTxt = ((IDictionary<string, string>)obj)[Key] };
        }
    }

    public class DictRuleParser : ParseScoringRuleBase
    {
        protected override IFindParseParam ParseFindParam(XmlElement xe)
        {
            // The Find attribute becomes the dictionary key, and OpvbKey comes from SetStdAnswer
            // on the same element.
            return new DictParam { Key = xe.GetAttribute(XmlScoringResource.Find), OpvbKey = SetStdAnswer(xe) };
        }
    }

    public class DorsaLinCoreTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dorsalin-core-" + Guid.NewGuid().ToString("N"));

        public DorsaLinCoreTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        private static string Rule(string key, string value)
        {
            // Key and value go into the XML unescaped, so they must not hold quotes, '<' or '&'.
            return "<MarkRule><FindParams Find='" + key + "'/><StdAnswer><Value>" + value + "</Value></StdAnswer></MarkRule>";
        }

        private static ScorePointDefineOfMsOffice Point(string markRuleGroup)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(markRuleGroup);
            return new ScorePointDefineOfMsOffice { ScoringRule = new DictRuleParser().PaseSrXml(doc.DocumentElement) };
        }

        [Theory]
        [InlineData(0, "1", "2", "x", 4)]   // AND: a, and the nested OR through b
        [InlineData(0, "1", "x", "x", 0)]   // AND: the nested OR fails
        [InlineData(0, "0", "2", "3", 0)]   // AND: a fails
        [InlineData(1, "0", "x", "3", 4)]   // OR: the nested OR through c
        [InlineData(1, "0", "x", "x", 0)]   // OR: nothing matches
        public void RuleTreeCombinesAndOr(int op, string a, string b, string c, double expected)
        {
            // The inner OR group has no FullScore, and every case gives the outer 4 either whole
            // or not at all. For example, a='1' with b='2' satisfies the AND through the inner OR.
            var point = Point("<MarkRuleGroup FullScore='4' RuleOperType='" + op + "'>" + Rule("a", "1")
                + "<MarkRuleGroup RuleOperType='1'>" + Rule("b", "2") + Rule("c", "3") + "</MarkRuleGroup></MarkRuleGroup>");
            var answers = new Dictionary<string, string> { { "a", a }, { "b", b }, { "c", c } };
            Assert.Equal(expected, point.GetScore(answers, dir));
            // IsRight on the details text is expected to agree with whether anything was scored.
            Assert.Equal(expected > 0, OfficeScoringUtils.IsRight(point.GetScoreDetails()));
        }

        [Fact]
        public void SingleRuleGetsItsOwnScoreAndListAnswerAcceptsAnyValue()
        {
            var point = Point("<MarkRuleGroup FullScore='1'><MarkRule FullScore='2.5'><FindParams Find='a'/>"
                + "<StdAnswer AnsType='1'><Value>x</Value><Value>y</Value><Value_Desc>x or y</Value_Desc></StdAnswer></MarkRule></MarkRuleGroup>");
            // The single rule's FullScore of 2.5 takes the place of the group's 1, and 'y' matches
            // the second listed value; the details show Value_Desc.
            Assert.Equal(2.5, point.GetScore(new Dictionary<string, string> { { "a", "y" } }, dir));
            Assert.Contains("x or y", point.GetScoreDetails());
        }

        [Theory]
        [InlineData("2", 4)]
        [InlineData("x", 0)]
        public void GroupHoldingOneNestedGroupIsEvaluated(string b, double expected)
        {
            var answers = new Dictionary<string, string> { { "a", "1" }, { "b", b }, { "c", "x" } };
            string orGroup = "<MarkRuleGroup FullScore='4' RuleOperType='1'>" + Rule("b", "2") + Rule("c", "3") + "</MarkRuleGroup>";
            // Both shapes score 4 when b='2' and 0 otherwise: a group holding only the OR group,
            // and an AND whose second member is a group around that OR.
            Assert.Equal(expected, Point("<MarkRuleGroup FullScore='4'>" + orGroup + "</MarkRuleGroup>").GetScore(answers, dir));
            Assert.Equal(expected, Point("<MarkRuleGroup FullScore='4' RuleOperType='0'>" + Rule("a", "1")
                + "<MarkRuleGroup>" + orGroup + "</MarkRuleGroup></MarkRuleGroup>").GetScore(answers, dir));
        }

        [Fact]
        public void PointWithoutRulesThrows()
        {
            var point = Point("<MarkRuleGroup FullScore='1'/>");
            // An empty group parses without error; the exception comes only when it is scored.
            Assert.Throws<IllegalMarkParamException>(() => point.GetScore(new Dictionary<string, string>(), dir));
        }

        [Theory]
        [InlineData(StringOperatorParams.Equal, false, false, "Abc", "Abc", true)]
        [InlineData(StringOperatorParams.Equal, false, false, "abc", "Abc", false)]
        [InlineData(StringOperatorParams.Equal, true, false, "abc", "ABC", true)]
        [InlineData(StringOperatorParams.Equal, false, true, "a b\tc", "abc", true)]
        [InlineData(StringOperatorParams.Contain, false, false, "xxabcxx", "abc", true)]
        [InlineData(StringOperatorParams.NotEqual, false, false, "a", "a", false)]
        [InlineData(StringOperatorParams.NumberEqual, false, false, "1.50", "1.5", true)]
        [InlineData(StringOperatorParams.NumberEqual, false, false, "1.5", "1.6", false)]
        public void StringComparisonFollowsOperator(int compareType, bool ignoreCase, bool ignoreSpace, string ks, string std, bool expected)
        {
            var p = new StringOperatorParams { CompareType = compareType, IgnoreCase = ignoreCase, IgnoreSpace = ignoreSpace };
            // Worked cases: '1.50' equals '1.5' as numbers, IgnoreSpace removes the space and tab
            // in 'a b\tc', Contain finds 'abc' inside 'xxabcxx', and NotEqual fails for equal
            // strings.
            Assert.Equal(expected, StringCompareUtils.IsEqualStdAnswer(p, ks, new OfficeStdAnswer { StdAnswerText = std }).Result);
        }

        [Theory]
        [InlineData("a|b", true)]
        [InlineData("b|a", false)]
        [InlineData("a", false)]
        public void ListAnswerIsComparedItemByItemWithTheSplitStandard(string ks, bool expected)
        {
            var p = new StringOperatorParams { SplitChar = "," };
            var answer = new KsAnswerOfStringList { LstResult = new List<string>(ks.Split('|')) };
            // The standard 'a,b' is split on the comma and compared in order with the list, so
            // 'b|a' fails, and a lone 'a' fails for lacking the second item.
            Assert.Equal(expected, StringCompareUtils.IsEqualStdAnswerLst(p, answer, new OfficeStdAnswer { StdAnswerText = "a,b" }).Result);
        }

        [Fact]
        public void AnswerErrorOrWrongAnswerTypeFailsTheRule()
        {
            var rule = new WordSimpleScoringRule { SrOperator = new StringOperatorParams(), StdAnswer = new OfficeStdAnswer { StdAnswerText = "" } };
            // An answer carrying ErrInfo fails whatever the standard and puts the error into the
            // details; a standard-answer object passed as the answer raises a mark-parameter
            // error.
            Assert.False(rule.IsMatchRule(new KsAnswerOfString { ErrInfo = "no file" }));
            Assert.Contains("no file", rule.GetScoringDetails());
            Assert.Throws<IllegalMarkParamException>(() => rule.IsMatchRule(new KeyPairStdAnswer()));
        }

        [Fact]
        public void QuestScoresNothingForAMissingPathOrFile()
        {
            var quest = new Quest { SpGroupLst = new List<ScorePointGroup> { new ScorePointGroup { FileName = "none.txt" } } };
            string desc;
            // An empty path gives exactly this message, and an existing folder without the named
            // file gives a report containing '不存在'; both score 0.
            Assert.Equal(0, quest.CalcFinalScore("", dir, out desc));
            Assert.Equal("文件路径为空！", desc);
            Assert.Equal(0, quest.CalcFinalScore(dir, dir, out desc));
            Assert.Contains("不存在", desc);
        }

        [Fact]
        public void ScoringXmlEncryptionRoundTripsUnderAFolderWithCapitals()
        {
            string rules = Directory.CreateDirectory(Path.Combine(dir, "Rules")).FullName;
            string src = Path.Combine(rules, "Src.XML");
            File.WriteAllText(src, "<QuestItem QuestCode='1'><File FileName='a.txt'/></QuestItem>");
            // The folder 'Rules' and the file 'Src.XML' carry capitals. The encrypted file is
            // expected to contain a CipherData element, and decrypting it gives back the XML text.
            SysUtils.EncryptOfWelsavioScoringFile(src, rules, "Enc.xml");
            Assert.Contains("CipherData", File.ReadAllText(Path.Combine(rules, "Enc.xml")));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(SysUtils.DecryptOfWelsavioScoringFile(Path.Combine(rules, "Enc.xml")));
            Assert.Equal("a.txt", ((XmlElement)doc.SelectSingleNode("QuestItem/File")).GetAttribute("FileName"));
        }

        [Fact]
        public void KillProcessEndsProcessesByName()
        {
            string name = "dl" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string exe = Path.Combine(dir, name);
            // A copy of /bin/sleep under a random name means no other process shares that name.
            // The short sleep lets it start, and WaitForExit(5000) returns true only if it ended
            // within five seconds.
            File.Copy("/bin/sleep", exe);
            var proc = System.Diagnostics.Process.Start(exe, "30");
            System.Threading.Thread.Sleep(300);
            SysUtils.KillProcess(name);
            Assert.True(proc.WaitForExit(5000));
        }

        [Fact]
        public void TextFilesAreReadAsUtf8OrGb2312()
        {
            string utf8 = Path.Combine(dir, "u.txt"), gb = Path.Combine(dir, "g.txt");
            // The UTF-8 file has no byte order mark, so it and the GB2312 bytes must be told apart
            // by content; the UTF-8 text is also split into its two lines.
            File.WriteAllText(utf8, "考生\n答案", new UTF8Encoding(false));
            File.WriteAllBytes(gb, Encoding.GetEncoding("GB2312").GetBytes("考生"));
            Assert.Equal(new List<string> { "考生", "答案" }, ReadFileUtils.ReadFileStringList(utf8));
            Assert.Equal("考生", ReadFileUtils.ReadFileContent(gb));
        }

        [Theory]
        [InlineData("", 0)]
        [InlineData(" 12 ", 12)]
        [InlineData("1a", 0)]
        public void FindParamNumbersDefaultToZero(string text, int expected)
        {
            // Surrounding spaces are allowed, and empty or non-numeric text gives 0 rather than an
            // error.
            Assert.Equal(expected, ScoringConst.SetFindParam(text));
        }

        [Theory]
        [InlineData("厘米", 2.54)]
        [InlineData("毫米", 25.4)]
        [InlineData("英寸", 1)]
        public void PointsConvertToUnits(string unit, double expected)
        {
            // 72 points make one inch, so the expected values are 2.54 cm, 25.4 mm and 1 inch.
            Assert.Equal(expected, ScoringConst.PointsToCm_Mm_Inch(72, unit));
        }
    }
}

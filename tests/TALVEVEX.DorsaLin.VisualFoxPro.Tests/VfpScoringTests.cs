/*
 * Tests for scoring Visual FoxPro exam answers. Each test instance gets a temporary folder holding
 * a small program file, main.prg. Rule XML is built from Point fragments and written to that
 * folder. The tests then check two things: whole question scores from VfpParseQuestScoreXml, and
 * single checks run through VfpParseParamOfVfpData and the static helpers in VfpParseParamUtils.
 * The constructor must run before any test, so the folder and main.prg exist, and Dispose removes
 * the folder with everything the tests wrote into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.VisualFoxPro.FindParse.ParseParam;
using TALVEVEX.DorsaLin.VisualFoxPro.XmlParseOfVfp;
using Xunit;

namespace TALVEVEX.DorsaLin.VisualFoxPro.Tests
{
    public class VfpScoringTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives every instance its own folder, so the files one test writes are
        /// never seen by another.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "vfp_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The program has a comment line, a SELECT, and a REPLACE with a trailing &amp;&amp;
        /// remark. The tests expect line number "2" to resolve to the REPLACE statement without
        /// that remark.
        /// </summary>
        private const string Program = "* main\r\nSELECT * FROM t WHERE a=1\r\nREPLACE ALL x WITH 1 && fix\r\n";

        public VfpScoringTests()
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "main.prg"), Program);
        }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Builds one Point with one rule group and one rule: the given find parameters, a
        /// comparison with CompareType 0 and IgnoreCase 1, and a single standard answer value.
        /// </summary>
        private static string Point(string wepType, string score, string findParams, string std)
        {
            return "<Point WepType='" + wepType + "'><MarkRuleGroup FullScore='" + score + "'><MarkRule>" + findParams +
                   "<OperatorParam CompareType='0' IgnoreCase='1'/><StdAnswer><Value>" + std + "</Value></StdAnswer></MarkRule></MarkRuleGroup></Point>";
        }

        private string WriteXml(string points)
        {
            string xml = Path.Combine(dir, "rule.xml");
            // Every call overwrites rule.xml. DetermineFile lists main.prg and t.dbf joined by
            // "####", which is why the determine state below has two entries.
            File.WriteAllText(xml, "<QuestItem QuestCode='1'><File FileName='' DetermineFile='main.prg####t.dbf'>" + points + "</File></QuestItem>");
            return xml;
        }

        [Fact]
        public void ScoresFileAndProgramChecksAndReportsHostCheckError()
        {
            // t.dbf is created empty, so both names in DetermineFile exist in the folder.
            File.WriteAllText(Path.Combine(dir, "t.dbf"), "");
            // Full scores are 1, 2, 4 and 8. The expected 7 is 1+2+4: the lowercase "data" point
            // still scores, and the 8-point table check earns nothing because it needs Visual
            // FoxPro on the host.
            string xml = WriteXml(
                Point("Data", "1", "<FindParams PropKey='FileIsExists' FileName='main.prg'/>", "true") +
                Point("data", "2", "<FindParams PropKey='ChkSQLkeyWord' FileName='main.prg' LineStr='select@@####@@where a=1'/>", "true") +
                Point("Data", "4", "<FindParams PropKey='ChkModifyProgram' FileName='main.prg' LineNum='2'><A>repl all x with 1</A></FindParams>", "true") +
                Point("DataTblView", "8", "<FindParams PropKey='ChkDataTable' TableName='t.dbf'/>", "db"));
            var quest = new VfpParseQuestScoreXml().ParseXml(xml);

            string desc;
            Assert.Equal(7, quest.CalcFinalScore(dir, dir, out desc));
            // The host-check failure is reported through the description text rather than thrown,
            // so scoring still finishes.
            Assert.Contains("Visual FoxPro is not installed", desc);
            Assert.Equal(2, quest.GetAnswerStateDetermine(dir, dir, "").Entries.Count);
        }

        [Theory]
        [InlineData("<Point WepType='Data'/>")]
        [InlineData("<Point WepType='Project'><MarkRuleGroup/></Point>")]
        public void PointWithoutRuleGroupOrKnownTypeFailsTheLoad(string point)
        {
            // Neither a Data point with no MarkRuleGroup nor a Project point with an empty group
            // may load; both abort the whole parse.
            Assert.Throws<IllegalMarkParamException>(() => new VfpParseQuestScoreXml().ParseXml(WriteXml(point)));
        }

        [Theory]
        [InlineData("FileIsExists", "none.prg", null, "False")]
        [InlineData("ChkModifyProgram", "none.prg", "文件:none.prg 不存在", null)]
        [InlineData("Nothing", "main.prg", "不支持的属性类型！", null)]
        [InlineData("ChkProject", "main.prg", "Visual FoxPro is not installed", null)]
        public void DataCheckBranches(string propKey, string file, string error, string answer)
        {
            var param = new VfpParseParamOfVfpData { PropKey = propKey, FileName = file, AnswerLst = new List<string>() };
            // These checks return a string answer. A missing file is an answer of "False" for
            // FileIsExists, but an error for ChkModifyProgram.
            var ks = (KsAnswerOfString)param.GetKsAnswer(dir, dir);

            Assert.Equal(answer, ks.KsAnswerTxt);
            // Errors are matched by substring because the message may carry more text around the
            // expected part.
            if (error == null) Assert.Null(ks.ErrInfo); else Assert.Contains(error, ks.ErrInfo);
        }

        [Theory]
        [InlineData("**", "replace all x with 1", "true")]
        [InlineData("$$", "sele", "true")]
        [InlineData("^^", "update@@####@@where a=1", "true")]
        [InlineData("%%", "select@@####@@update", "错误：要求编写的内容不完全正确")]
        [InlineData("##", "delete", "true")]
        [InlineData("##", "repl", "错误：在事件中不能出现[repl]的内容!")]
        [InlineData("??", "", "true")]
        [InlineData("3", "", "考生未编写第行3语句!")]
        [InlineData("x", "", "判断菜单过程出错: lineNum 不是整数")]
        public void ModifiedProgramCodes(string lineNum, string lineStr, string expected)
        {
            string desc = "";
            // Special line codes give different check modes. "##" fails when the text is present:
            // the program's REPLACE matches "repl". "%%" fails when "update" is missing, while
            // "^^" passes with the same kind of list. A number beyond the written lines reports an
            // unwritten line, and a non-numeric code reports a parse error.
            Assert.Equal(expected, VfpParseParamUtils.vfpCheckModifyProgram(Program, lineNum, lineStr, new List<string>(), ref desc));
        }

        [Fact]
        public void NumberedLineComparesNormalisedAnswers()
        {
            string desc = "";
            var answers = new List<string> { "REPLACE ALL x WITH 2", "repl all x with 1" };
            Assert.Equal("true", VfpParseParamUtils.vfpCheckModifyProgram(Program, "2", "", answers, ref desc));
            // The candidate's statement is appended to desc, so callers get it for their report.
            Assert.Contains("考生作答语句：REPLACE ALL x WITH", desc);
            // Without answers, the overload returns the statement text of the numbered line, with
            // the && remark removed.
            Assert.Equal("REPLACE ALL x WITH 1", VfpParseParamUtils.vfpCheckModifyProgram(Program, "2", ""));
            Assert.Throws<IllegalMarkParamException>(() => VfpParseParamUtils.vfpCheckModifyProgram(Program, "5", ""));
            // The "&&c" tail is dropped before comparing, so "x=1&&c" equals the answer "x=1".
            Assert.Equal("true", VfpParseParamUtils.vfpCheckModifyProgram("x=1&&c", "1", "", new List<string> { "x=1" }, ref desc));
        }

        [Theory]
        [InlineData("REPLACE x WITH 1", "REPL x WITH 1")]
        [InlineData("? REPLICATE(x, 3)", "? REPL(x, 3)")]
        [InlineData("a .AND. !b", "a  and   not b")]
        [InlineData("x # 'y'", "x <> \"y\"")]
        public void KeywordsAreAbbreviatedAndOperatorsNormalised(string source, string expected)
        {
            // REPLACE and REPLICATE both shorten to REPL, .AND. and ! become spaced words, #
            // becomes <>, and single quotes become double quotes.
            Assert.Equal(expected, VfpParseParamUtils.vfpProcessKeyWord(source));
        }

        [Theory]
        [InlineData("Top = 316\r\nhint=a=b", "top", "316")]
        [InlineData("Top = 316\r\nhint=a=b", "HINT", "a=b")]
        [InlineData("Top = 316", "width", VfpParseParamUtils.Error_Text)]
        [InlineData("  ", "top", VfpParseParamUtils.Error_Text)]
        public void FormPropertyLookup(string text, string key, string expected)
        {
            // Keys match case-insensitively and the value is split at the first '=' only, so
            // "hint=a=b" yields "a=b". A missing key or blank text yields Error_Text.
            Assert.Equal(expected, VfpParseParamUtils.FindFormPropValueBy(text, key));
        }
    }
}

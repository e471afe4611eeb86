/*
 * Tests scoring of Access questions from rule XML: parsing into a quest, scoring a text-export
 * point and an Access-only table-schema point, the error texts of the find-parameter checkers, and
 * the parser factory. Each test instance gets its own temporary folder, created in the constructor
 * and removed with all its contents in Dispose. WriteXml puts rule.xml in that folder, and Answer
 * puts answer files in its ks subfolder, which is the folder that gets scored.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.Access.XmlParseOfAccess;
using TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using Xunit;

namespace TALVEVEX.DorsaLin.Access.Tests
{
    public class AccessScoringTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "acc_" + Guid.NewGuid().ToString("N"));

        public AccessScoringTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>
        /// Full score 2. The two standard values a and B are compared with IgnoreCase set, so
        /// answer lines a and b match them.
        /// </summary>
        private const string TextPoint =
            "<Point WepName='export' WepType='Text'><MarkRuleGroup FullScore='2'><MarkRule>" +
            "<FindParams PropKey='LinesEqual' FileName='out.txt'/><OperatorParam CompareType='0' IgnoreCase='1'/>" +
            "<StdAnswer AnsType='1'><Value>a</Value><Value>B</Value></StdAnswer></MarkRule></MarkRuleGroup></Point>";

        /// <summary>
        /// Full score 3, read from column C of the database's table T. Without Access installed it
        /// scores nothing and only adds an error to the description.
        /// </summary>
        private const string CaptionPoint =
            "<Point WepName='caption' WepType='tableschema'><MarkRuleGroup FullScore='3'><MarkRule>" +
            "<FindParams PropKey='FieldCaption' TableName='T' ColumnName='C'/><OperatorParam CompareType='0'/>" +
            "<StdAnswer><Value>Name</Value></StdAnswer></MarkRule></MarkRuleGroup></Point>";

        private string WriteXml(string points)
        {
            string xml = Path.Combine(dir, "rule.xml");
            // The File element names db.accdb, so every point of the quest depends on that file
            // being present in the answer folder.
            File.WriteAllText(xml, "<QuestItem QuestCode='100001'><File FileName='db.accdb' ParseType='0'>" + points + "</File></QuestItem>");
            return xml;
        }

        private string Answer(string name, string text)
        {
            string folder = Path.Combine(dir, "ks");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, name), text);
            return folder;
        }

        [Fact]
        public void ScoresTextExportAndReportsHostCheckError()
        {
            var quest = new AccessParseQuestScoreXml().ParseXml(WriteXml(TextPoint + CaptionPoint));
            Answer("db.accdb", "not a database");
            string folder = Answer("out.txt", "a\r\nb\r\n");

            string desc;
            // Score 2 is TextPoint's 2 plus CaptionPoint's 0. The file lines a and b, shown joined
            // as a||b in the description, match a and B ignoring case. The caption check fails
            // because Access is not installed, even though db.accdb exists as a text file.
            double score = quest.CalcFinalScore(folder, dir, out desc);

            Assert.Equal(2, score);
            Assert.Contains("a||b", desc);
            Assert.Contains("Microsoft Access is not installed", desc);
            // The answer state lists only the quest file's name, db.accdb.
            Assert.Equal("db.accdb", Assert.Single(quest.GetAnswerStateDetermine(folder, dir, "").Entries).Value);
        }

        [Fact]
        public void MissingDatabaseFileScoresZero()
        {
            var quest = new AccessParseQuestScoreXml().ParseXml(WriteXml(TextPoint));
            // No db.accdb is written, so even a correct out.txt scores 0 and the description names
            // the missing file.
            string folder = Answer("out.txt", "a\r\nb");

            string desc;
            Assert.Equal(0, quest.CalcFinalScore(folder, dir, out desc));
            Assert.Contains("db.accdb'不存在", desc);
        }

        [Theory]
        [InlineData("<Point WepType='Text'/>")]
        [InlineData("<Point WepType='Picture'><MarkRuleGroup/></Point>")]
        public void PointWithoutRuleGroupOrKnownTypeFailsTheLoad(string point)
        {
            // Both cases fail the whole parse: a Text point with no MarkRuleGroup, and a Picture
            // point, a type for which the factory returns null.
            Assert.Throws<IllegalMarkParamException>(() => new AccessParseQuestScoreXml().ParseXml(WriteXml(point)));
        }

        [Fact]
        public void MissingRuleFileIsNamed()
        {
            // Assert.Throws checks the exact type, so a missing rule file raises a plain Exception
            // whose message contains the file name.
            var e = Assert.Throws<Exception>(() => new AccessParseQuestScoreXml().ParseXml(Path.Combine(dir, "none.xml")));
            Assert.Contains("none.xml", e.Message);
        }

        [Theory]
        [InlineData("Bogus", "out.txt", "不支持的属性类型！")]
        [InlineData("LinesEqual", "none.txt", "文件不存在!")]
        public void TextCheckErrors(string propKey, string textFile, string error)
        {
            // db.mdb and out.txt are written into the same ks folder. The second assert passes a
            // database path that does not exist, which gives the missing-file error whatever the
            // property key.
            string db = Path.Combine(Answer("db.mdb", ""), "db.mdb");
            Answer("out.txt", "x");
            var param = new AccessParseParamOfText { PropKey = propKey, TextFileName = textFile };

            Assert.Equal(error, ((KsAnswerOfString)param.GetKsAnswer(db, dir)).ErrInfo);
            Assert.Equal("文件不存在!", ((KsAnswerOfString)param.GetKsAnswer(db + ".gone", dir)).ErrInfo);
        }

        [Theory]
        [InlineData("NoSuchKey", "不支持的属性类型！")]
        [InlineData("FieldFormat", "Microsoft Access is not installed")]
        [InlineData("DBOptions_DocumentWindow", "Microsoft Access is not installed")]
        [InlineData("RowHeight", "Microsoft Access is not installed")]
        public void TableSchemaKeysReachTheirSource(string propKey, string error)
        {
            string db = Path.Combine(Answer("db.accdb", ""), "db.accdb");
            // An unknown key fails with the unsupported-type error. The three known keys reach
            // code that needs Access and report that it is not installed.
            var param = new AccessParseParamOfTableSchema { PropKey = propKey, TableName = "T", ColumnName = "C" };

            Assert.Contains(error, ((KsAnswerOfString)param.GetKsAnswer(db, dir)).ErrInfo);
        }

        [Theory]
        [InlineData("MACRO", typeof(ParseScoringRuleOfMacro))]
        [InlineData("form", typeof(ParseScoringRuleOfForm))]
        [InlineData("Relation", typeof(ParseScoringRuleOfRelation))]
        [InlineData("Report", typeof(ParseScoringRuleOfReport))]
        [InlineData("Picture", null)]
        public void FactoryPicksParserIgnoringCase(string wepType, Type parser)
        {
            // MACRO and form match whatever their letter case. An unknown type gives null, so the
            // ?. operator skips GetType.
            Assert.Equal(parser, AccessXmlSimpleFactory.GetParserByType(wepType)?.GetType());
        }
    }
}

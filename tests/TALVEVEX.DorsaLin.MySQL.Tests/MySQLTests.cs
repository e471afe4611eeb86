/*
 * Runs the MySQL scoring rules against a live server. Each test instance makes its own folder and
 * a randomly named table holding rows 1 'Ann' and 2 'Bob'; Dispose drops the table before deleting
 * the folder. Score writes a one-point QuestItem whose File FileName is the connection string and
 * scores it through MySQLParseQuestScoreXml. Other tests call a parameter's GetKsAnswer directly,
 * passing the folder and connection string joined by '|'.
 */
using System;
using System.IO;
using MySql.Data.MySqlClient;
using TALVEVEX.DorsaLin.DorsaLinRule.KsAnswer;
using TALVEVEX.DorsaLin.MySQL.FindParse.ParseParam;
using TALVEVEX.DorsaLin.MySQL.XmlParseOfMySQL;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using Xunit;

namespace TALVEVEX.DorsaLin.MySQL.Tests
{
    /// <summary>
    /// Uses the local MariaDB server that .ci/run starts (.ci/mariadb.sql creates the user and database);
    /// DORSALIN_MYSQL overrides the connection string.
    /// </summary>
    public class MySQLTests : IDisposable
    {
        private static readonly string ConnStr = Environment.GetEnvironmentVariable("DORSALIN_MYSQL")
            ?? "Server=localhost;Port=3306;Uid=dorsalin;Pwd=dorsalin;Database=dorsalin_test;SslMode=None";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dorsalin-mysql-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Eight hex characters of a GUID keep the tables of different tests and runs apart in the
        /// shared database.
        /// </summary>
        private readonly string table = "stu_" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public MySQLTests()
        {
            Directory.CreateDirectory(dir);
            Execute("CREATE TABLE " + table + " (id INT PRIMARY KEY, name VARCHAR(20)); INSERT INTO " + table + " VALUES (1, 'Ann'), (2, 'Bob');");
        }

        public void Dispose()
        {
            Execute("DROP TABLE " + table);
            Directory.Delete(dir, true);
        }

        private static void Execute(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConnStr))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// findParams goes in raw as attributes of FindParams; with FullScore 2, the cases score 2
        /// on a match and 0 on a mismatch.
        /// </summary>
        private double Score(string wepType, string findParams, string stdAnswer, out string desc)
        {
            string xml = Path.Combine(dir, "scoring.xml");
            File.WriteAllText(xml, "<QuestItem QuestCode='3'><File FileName='" + ConnStr + "'><ScorePoint WepType='" + wepType + "'>"
                + "<MarkRuleGroup FullScore='2'><MarkRule><FindParams " + findParams + "/><StdAnswer><Value>" + stdAnswer + "</Value></StdAnswer></MarkRule></MarkRuleGroup>"
                + "</ScorePoint></File></QuestItem>");
            Quest quest = new MySQLParseQuestScoreXml().ParseXml(xml);
            return quest.CalcFinalScore(dir, dir, out desc);
        }

        [Theory]
        [InlineData("PropKey='QueryRecordBySqlStr' SQLString='SELECT count(*) FROM {0}'", "2", 2)]
        [InlineData("PropKey='QueryRecordBySqlStr' SQLString='SELECT id, name FROM {0} ORDER BY id'", "1^Ann|2^Bob", 2)]
        [InlineData("PropKey='QueryRecordBySqlStr' SQLString='SELECT * FROM {0}' ResultColumnsName='name'", "Ann|Bob", 2)]
        [InlineData("PropKey='QueryRecordBySqlFile' SQLFileName='q.sql'", "Bob", 2)]
        [InlineData("PropKey='QueryRecordBySqlFile' SQLFileName='q.sql'", "Ann", 0)]
        public void QueryRecordRunsTheRuleOrCandidateSql(string findParams, string stdAnswer, double expected)
        {
            // The file is written for every case, though only the SqlFile cases read it.
            File.WriteAllText(Path.Combine(dir, "q.sql"), "SELECT name FROM " + table + " WHERE id = 2;");
            string desc;
            // Worked cases: count(*) gives '2', and two columns come back with rows joined by '|'
            // and columns by '^', as in '1^Ann|2^Bob'. ResultColumnsName keeps only name. The SQL
            // file route runs q.sql from the folder, which returns 'Bob', so a standard of 'Ann'
            // scores 0.
            Assert.Equal(expected, Score("QueryRecord", string.Format(findParams, table), stdAnswer, out desc));
        }

        [Theory]
        [InlineData("DELETE FROM {0}", "delete update drop")]
        [InlineData("", "里没有内容")]
        [InlineData(null, "找不到文件")]
        [InlineData("SELECT nothing FROM {0}", "Unknown column")]
        public void CandidateSqlFileErrorsAreReported(string sql, string error)
        {
            // A null sql writes no file, which gives the missing-file case; an empty string gives
            // the empty-file case.
            if (sql != null)
                File.WriteAllText(Path.Combine(dir, "q.sql"), string.Format(sql, table));
            var p = new MySQLParseParamOfQueryRecord { PropKey = "QueryRecordBySqlFile", SQLFileName = "q.sql" };
            var answer = (KsAnswerOfString)p.GetKsAnswer(dir + "|" + ConnStr, dir);
            Assert.Contains(error, answer.ErrInfo);
            // Row 1 must still be there after each case, so the DELETE file is expected to be
            // refused with an error rather than run.
            Assert.Equal(1, Convert.ToInt32(new MySQLParserUtils(ConnStr).ExecuteScalar("SELECT count(*) FROM " + table + " WHERE id = 1")));
        }

        [Theory]
        [InlineData("GetBlankByRowCol", "", "CREATE", null)]
        [InlineData("GetBlankByRowAndRegex", "name\\s+(\\w+)", "VARCHAR", null)]
        [InlineData("IsFileTextMatchRegex", "primary\\s+key", "true", null)]
        [InlineData("GetBlankByRowAndRegex", "none(\\w+)", null, "正则表达式匹配失败")]
        [InlineData("Unknown", "", null, "不支持的属性类型！")]
        public void BlankFillingReadsTheCandidateFile(string propKey, string regex, string answer, string error)
        {
            File.WriteAllText(Path.Combine(dir, "t.sql"), "CREATE TABLE t (\n  id INT PRIMARY KEY,\n  name VARCHAR(20)\n);");
            // Row 0 is used for the row and column key and Row 2 for the regex keys. The name
            // pattern is expected to yield 'VARCHAR' from '  name VARCHAR(20)', and the failing
            // pattern to give null text with an error.
            var p = new MySQLParseParamOfBlankFilling { PropKey = propKey, SQLFileName = "t.sql", Row = propKey == "GetBlankByRowCol" ? 0 : 2, RegexStr = regex };
            var ka = (KsAnswerOfString)p.GetKsAnswer(dir + "|" + ConnStr, dir);
            Assert.Equal(answer, ka.KsAnswerTxt);
            // Only the start of ErrInfo, as long as the expected text, is compared, so messages
            // may carry more detail after it.
            Assert.Equal(error, ka.ErrInfo == null ? null : ka.ErrInfo.Substring(0, Math.Min(error.Length, ka.ErrInfo.Length)));
        }

        [Fact]
        public void ProgTextIsTakenBetweenFlags()
        {
            File.WriteAllText(Path.Combine(dir, "p.sql"), "-- BEGIN\nSELECT * FROM t;\n-- END\n");
            string desc;
            // The file has 'SELECT * FROM t;' between the flags, and the standard without spaces
            // beside the star is expected to score the full 2.
            Assert.Equal(2, Score("ProgText", "BeginFlag='-- BEGIN' EndFlag='-- END' Seq='1' SQLFileName='p.sql'", "SELECT*FROM t;", out desc));
        }
    }
}

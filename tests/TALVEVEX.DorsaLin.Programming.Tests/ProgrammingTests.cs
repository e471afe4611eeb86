/*
 * Scores programming answers end to end. Each test writes candidate files into a per-instance temp
 * folder, builds a QuestItem with Point or TextPoint, parses it with ProgParseQuestScoreXml and
 * scores the folder, then checks the score or the report text. TextPoint makes ProgText points
 * that compare the Seq-th block between the Begin and End flags with a standard answer. The
 * compile tests run gcc and javac, so those must be on the path.
 */
using System;
using System.IO;
using TALVEVEX.DorsaLin.CommonUtils;
using TALVEVEX.DorsaLin.Programming.XmlParseOfProg;
using TALVEVEX.DorsaLin.Welsavio12Quest;
using Xunit;

namespace TALVEVEX.DorsaLin.Programming.Tests
{
    public class ProgrammingTests : IDisposable
    {
        /// <summary>
        /// Block n, selected by Seq n, is the text between the n-th Begin flag and the End flag
        /// after it.
        /// </summary>
        private const string Begin = "/**********Program**********/", End = "/**********  End  **********/";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dorsalin-prog-" + Guid.NewGuid().ToString("N"));

        public ProgrammingTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        /// <summary>Writes the scoring XML (one group on answerFile), parses it with the engine and scores the folder.</summary>
        private double Score(string subject, string answerFile, string points, out string desc)
        {
            string xml = Path.Combine(dir, "scoring.xml");
            // SubjectType selects the language handling, and FileName is relative to the folder,
            // as 'my src/m.c' shows.
            File.WriteAllText(xml, "<QuestItem QuestCode='1' SubjectType='" + subject + "'><File FileName='" + answerFile + "'>" + points + "</File></QuestItem>");
            Quest quest = new ProgParseQuestScoreXml().ParseXml(xml, 0);
            return quest.CalcFinalScore(dir, dir, out desc);
        }

        /// <summary>
        /// findParams is spliced in as raw attributes and stdAnswer as raw XML, so callers choose
        /// AnsType and escape '&lt;' and '&amp;' themselves.
        /// </summary>
        private static string Point(string progType, double score, string findParams, string stdAnswer)
        {
            return "<ScorePoint ProgType='" + progType + "'><MarkRuleGroup FullScore='" + score + "'><MarkRule><FindParams " + findParams + "/>"
                + stdAnswer + "</MarkRule></MarkRuleGroup></ScorePoint>";
        }

        private static string TextPoint(int seq, double score, string stdAnswer)
        {
            return Point("ProgText", score, "BeginFlag='" + Begin + "' EndFlag='" + End + "' Seq='" + seq + "'", stdAnswer);
        }

        [Fact]
        public void CProgramTextIsScoredBetweenFlags()
        {
            // Block 1 is 'for (i = 1; i <= 10; ++i)' and block 2 prints s * 2. The first standard
            // expands to forms that include '++i', so it scores 2; the second expects plain s and
            // scores 0 of 3, for 2 in all. The report shows the alternative 'i+=1' with its spaces
            // removed.
            File.WriteAllText(Path.Combine(dir, "main.c"), "int main()\n{\n  int i, s = 0;\n  " + Begin + "\n  for (i = 1; i <= 10; ++i)\n  " + End
                + "\n    s += i;\n  " + Begin + "\n  printf(\"%d\\n\", s * 2);\n  " + End + "\n  return 0;\n}\n");
            string desc;
            double score = Score("C", "main.c",
                TextPoint(1, 2, "<StdAnswer AnsType='1'><Value>for(i=1;i&lt;=10;#{+i~1}!)</Value></StdAnswer>")
                + TextPoint(2, 3, "<StdAnswer><Value>printf(\"%d\\n\",s);</Value></StdAnswer>"), out desc);
            Assert.Equal(2, score);
            Assert.Contains("for(i=1;i<=10;i+=1)", desc);
        }

        [Theory]
        [InlineData("C")]
        [InlineData("CPlus2")]
        public void FormatDotsInProgramTextAreKeptAsWritten(string subject)
        {
            // The dots after '%.1f' must survive as three dots for both C and CPlus2 to score 2.
            File.WriteAllText(Path.Combine(dir, "main.c"), Begin + "\n  printf(\"%.1f...\\n\", x);\n" + End + "\n");
            string desc;
            Assert.Equal(2, Score(subject, "main.c", TextPoint(1, 2, "<StdAnswer><Value>printf(\"%.1f...\\n\",x);</Value></StdAnswer>"), out desc));
        }

        [Fact]
        public void HtmlCommentClosedOnItsLineIsRemovedOnlyThere()
        {
            // The comment closes on its own line and is dropped, and the block's CRLF lines are
            // joined, so '<b>x</b><i>y</i>' scores the full 1.
            File.WriteAllText(Path.Combine(dir, "a.htm"), Begin + "\r\n<!-- note --><b>x</b>\r\n<i>y</i>\r\n" + End + "\r\n");
            string desc;
            Assert.Equal(1, Score("Web", "a.htm", TextPoint(1, 1, "<StdAnswer><Value>&lt;b&gt;x&lt;/b&gt;&lt;i&gt;y&lt;/i&gt;</Value></StdAnswer>"), out desc));
        }

        [Fact]
        public void WrongPointIsListedInTheErrorReport()
        {
            File.WriteAllText(Path.Combine(dir, "main.c"), Begin + "\nx=1;\n" + End + "\n" + Begin + "\ny=3;\n" + End + "\n");
            File.WriteAllText(Path.Combine(dir, "scoring.xml"), "<QuestItem QuestCode='1' SubjectType='C'><File FileName='main.c'>"
                + TextPoint(1, 1, "<StdAnswer><Value>x=1;</Value></StdAnswer>") + TextPoint(2, 1, "<StdAnswer><Value>y=2;</Value></StdAnswer>") + "</File></QuestItem>");
            Quest quest = new ProgParseQuestScoreXml().ParseXml(Path.Combine(dir, "scoring.xml"), 0);
            string all, error;
            // This overload also returns the error report, which is expected to hold the wrong
            // block 'y=3;' but not the right 'x=1;', with 1 of 2 scored.
            Assert.Equal(1, quest.CalcFinalScore(dir, dir, out all, out error));
            Assert.Contains("y=3;", error);
            Assert.DoesNotContain("x=1;", error);
        }

        [Fact]
        public void VBFileCompareScoresIdenticalFilesFull()
        {
            File.WriteAllText(Path.Combine(dir, "Std.frm"), "Text1.Text = \"Hello\"\r\n");
            // The same point is scored twice, with Form1.frm rewritten in between: a file
            // identical to Std.frm gives 5, and the changed one gives 0.
            string desc, point = Point("ProgText", 5, "PropKey='FileCompare' SysStdFile='Std.frm' MatchType='97'", "<StdAnswer><Value>True</Value></StdAnswer>");
            File.WriteAllText(Path.Combine(dir, "Form1.frm"), "Text1.Text = \"Hello\"\r\n");
            Assert.Equal(5, Score("VB", "Form1.frm", point, out desc));
            File.WriteAllText(Path.Combine(dir, "Form1.frm"), "Text1.Text = \"Bye\"\r\n");
            Assert.Equal(0, Score("VB", "Form1.frm", point, out desc));
        }

        [Theory]
        [InlineData("#{+i~1}!;", "i++;|++i;|i+=1;|i=i+1;|i=1+i;")]
        [InlineData("#{-n~2}!", "n-=2|n=n-2|n=-2+n")]
        [InlineData("x=1;", "x=1;")]
        [InlineData("x=#{+i}!;", "x=#{+i}!;")]
        [InlineData("x=#{}!;;", "x=#{}!;;")]
        public void TemplatedStandardAnswersExpand(string template, string expected)
        {
            File.WriteAllText(Path.Combine(dir, "a.c"), Begin + "\nzzz\n" + End);
            string desc;
            // Block 'zzz' never matches, so only the report matters, where alternatives appear
            // joined by '||'. The cases show that a template without '~' and a step, such as
            // '#{+i}!' or '#{}!', stays as written.
            Score("C", "a.c", TextPoint(1, 1, "<StdAnswer AnsType='1'><Value>" + template + "</Value></StdAnswer>"), out desc);
            Assert.Contains("标准答案为：'" + expected.Replace("|", "||") + "'", desc);
        }

        [Fact]
        public void AlternativesInBracketsExpandToEveryCombination()
        {
            // The flags are still found after a leading quote and space. Braces and brackets both
            // expand, giving four strings with the first group varying slowest.
            File.WriteAllText(Path.Combine(dir, "a.bas"), "' " + Begin + "\nzzz\n' " + End);
            string desc;
            Score("C", "a.bas", TextPoint(1, 1, "<StdAnswer AnsType='1'><Value ValType='1'>a{x,y}b[1,2]</Value></StdAnswer>"), out desc);
            Assert.Contains("'axb1||axb2||ayb1||ayb2'", desc);
        }

        [Theory]
        [InlineData("int main(){return 0;}", 1)]
        [InlineData("int main(){return 0", 0)]
        public void CSourceIsCompiledWithTheNamedCompiler(string source, double expected)
        {
            File.WriteAllText(Path.Combine(dir, "m.c"), source);
            string desc;
            // The output goes to m.out in the folder; the missing brace makes gcc fail, and the
            // point is expected to score 0.
            Assert.Equal(expected, Score("C", "m.c", Point("ProgCompile", 1, "CompilerExe='gcc' CompileOptions='-o " + Path.Combine(dir, "m.out") + "'",
                "<StdAnswer><Value>0</Value></StdAnswer>"), out desc));
        }

        [Fact]
        public void SourceInAFolderWithASpaceIsCompiled()
        {
            Directory.CreateDirectory(Path.Combine(dir, "my src"));
            File.WriteAllText(Path.Combine(dir, "my src", "m.c"), "int main(){return 0;}");
            string desc;
            // The source path contains a space and must still reach the compiler as one path for
            // the point to score 1.
            Assert.Equal(1, Score("C", "my src/m.c", Point("ProgCompile", 1, "CompilerExe='gcc' CompileOptions='-o " + Path.Combine(dir, "m.out") + "'",
                "<StdAnswer><Value>0</Value></StdAnswer>"), out desc));
        }

        [Theory]
        [InlineData("public class Hello { public static void main(String[] a) { } }", 2)]
        [InlineData("public class Hello { int x = ; }", 0)]
        public void JavaCompileAndRunAnswersTrueOnlyWhenItCompiles(string source, double expected)
        {
            File.WriteAllText(Path.Combine(dir, "Hello.java"), source);
            string desc;
            // The public class Hello must sit in Hello.java for javac; the syntax-error case
            // scores 0.
            Assert.Equal(expected, Score("Java", "Hello.java", Point("ProgCompileOutput", 2, "CompilerExe='javac' JavaClassFileName='Hello'",
                "<StdAnswer><Value>true</Value></StdAnswer>"), out desc));
        }

        /// <summary>
        /// With types 0 and 0, the texts must match exactly, including case and line count. Value
        /// type 1 is expected to treat '10' and '10.0', and '3.4' and '3.40', as equal, yet scores
        /// 'Sum=10' against itself 0. Value type 2 passes '3 4' against '34', and compare type 1
        /// passes a changed number.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "Sum=10\r\n3 4\r\n", "Sum=10\r\n3 4\r\n", 1)]
        [InlineData(0, 0, "Sum=10\r\n3 4\r\n", "sum=10\r\n3 4\r\n", 0)]
        [InlineData(0, 1, "10\r\n3.4\r\n", "10.0\r\n3.40\r\n", 1)]
        [InlineData(0, 1, "Sum=10\r\n", "Sum=10\r\n", 0)]
        [InlineData(0, 2, "Sum=10\r\n3 4\r\n", "Sum=10\r\n34\r\n", 1)]
        [InlineData(0, 0, "Sum=10\r\n3 4\r\n", "Sum=10\r\n", 0)]
        [InlineData(1, 0, "Sum=10\r\n3 4\r\n", "Sum=10\r\n3 5\r\n", 1)]
        public void OutputFileIsComparedWithTheStandardFile(int compareType, int valueType, string std, string output, double expected)
        {
            File.WriteAllText(Path.Combine(dir, "std.txt"), std);
            File.WriteAllText(Path.Combine(dir, "out.txt"), output);
            string desc;
            Assert.Equal(expected, Score("C", "out.txt", Point("ProgOutput", 1, "SysStdFile='std.txt' CompareType='" + compareType + "' CompareValueType='" + valueType + "'",
                "<StdAnswer><Value>true</Value></StdAnswer>"), out desc));
        }

        [Fact]
        public void MissingAnswerFileOrFlagScoresNothing()
        {
            string desc;
            // A missing file scores 0 with a report, and a file without flags also scores 0.
            Assert.Equal(0, Score("C", "none.c", TextPoint(1, 1, "<StdAnswer><Value>x</Value></StdAnswer>"), out desc));
            Assert.Contains("不存在", desc);
            File.WriteAllText(Path.Combine(dir, "empty.c"), "int main(){}");
            Assert.Equal(0, Score("C", "empty.c", TextPoint(1, 1, "<StdAnswer><Value>x</Value></StdAnswer>"), out desc));
        }

        [Fact]
        public void UnsupportedProgTypeOrMissingXmlIsRejected()
        {
            string desc;
            // ProgCompile is not accepted under VB. Assert.Throws matches the exact type, so the
            // missing XML must raise Exception itself, not a subclass.
            Assert.Throws<IllegalMarkParamException>(() => Score("VB", "a.bas", Point("ProgCompile", 1, "", ""), out desc));
            Assert.Throws<Exception>(() => new ProgParseQuestScoreXml().ParseXml(Path.Combine(dir, "none.xml"), 0));
        }
    }
}

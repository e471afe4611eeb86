using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    public class ScoreCommandTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "score_cmd_" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackEnd.exe");

        public void Dispose() { Directory.Delete(dir, true); }

        private static string Point(string wepType, string findParams)
        {
            return "<Point WepType='" + wepType + "'><MarkRuleGroup FullScore='1'><MarkRule><FindParams " + findParams +
                   "/><OperatorParam CompareType='0' IgnoreCase='1'/><StdAnswer><Value>true</Value></StdAnswer></MarkRule></MarkRuleGroup></Point>";
        }

        [Fact]
        public void ScoreVfpScoresFormAndOleDbPointsZeroAndEndsNormally()
        {
            foreach (string file in new[] { "form1.scx", "t.dbf", "main.prg" })
                File.WriteAllText(Path.Combine(dir, file), "x");
            File.WriteAllText(Path.Combine(dir, "rule.xml"), "<QuestItem QuestCode='1'><File FileName='' DetermineFile='main.prg'>"
                + Point("Form", "PropKey='Caption' FormFile='form1.scx' FormClsName='form' FormName='Form1'")
                + Point("DataRecord", "PropKey='RecordEqual' KsDbfFile='t.dbf' StdDbfFile='t.dbf' SQLString='select * from t'")
                + Point("Data", "PropKey='FileIsExists' FileName='main.prg'") + "</File></QuestItem>");

            var start = new ProcessStartInfo("mono", $"\"{exe}\" score vfp rule.xml .") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
                Assert.Contains("Visual FoxPro is not installed", output);
                Assert.Contains("OleDb is not implemented", output);
                Assert.EndsWith("total: 1", output.Trim());
            }
        }
    }
}

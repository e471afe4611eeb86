/*
 * Checks that score vfp reports the Form and DataRecord points as not scorable here and still
 * counts the Data point. Point builds one rule with full score 1 whose standard answer is true.
 * The files written first let the Data point's FileIsExists check on main.prg succeed, so the
 * total is 1.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    public class ScoreCommandTests : CommandTestBase
    {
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

            string output = Run("score vfp rule.xml .");

            Assert.Contains("Visual FoxPro is not installed", output);
            Assert.Contains("OleDb is not implemented", output);
            // Only the Data point adds to the total; the other two add nothing, and scoring does
            // not stop at them.
            Assert.EndsWith("total: 1", output.Trim());
        }
    }
}

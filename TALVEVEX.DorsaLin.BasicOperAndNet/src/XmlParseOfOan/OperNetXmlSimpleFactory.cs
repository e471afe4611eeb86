/*
 * Picks the XML scoring-rule parser for a question type name, ignoring letter case. The name can
 * be OperFileSys, Http or Outlook.
 */
using System;

namespace TALVEVEX.DorsaLin.BasicOperAndNet.XmlParseOfOan
{
    public class OperNetXmlSimpleFactory
    {
      public static DorsaLinRule.ParseScoringRuleBase GetParserByType(string wepType)
        {
            if ("OperFileSys".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new XmlParseOfOperNet.ParsingOfQuestType.ParseScoringRuleOfOperFileSys();
            }

            if ("Http".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new XmlParseOfOperNet.ParsingOfQuestType.ParseScoringRuleOfHttp();
            }

            if ("Outlook".Equals(wepType, StringComparison.OrdinalIgnoreCase))
            {
                return new XmlParseOfOperNet.ParsingOfQuestType.ParseScoringRuleOfOutlook();
            }

            // Any other type name, including null, gives null. Callers must check the result
            // before parsing.
            return null;
        }

    }
}

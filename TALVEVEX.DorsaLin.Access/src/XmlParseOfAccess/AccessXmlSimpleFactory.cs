/*
 * Maps a rule type name from the scoring XML to a new parser for that kind of Access object. The
 * nine names, from TableSchema to Macro, are matched in order ignoring case, and any other name
 * gives null.
 */
using TALVEVEX.DorsaLin.DorsaLinRule;
using TALVEVEX.DorsaLin.Access.XmlParseOfAccess.ParsingOfQuestType;
using TALVEVEX.DorsaLin.Access.FindParse.ParseParam;
using TALVEVEX.DorsaLin.ScoringRule;

namespace TALVEVEX.DorsaLin.Access.XmlParseOfAccess
{
    public class AccessXmlSimpleFactory
    {
        /// <summary>
        /// Ordinal case-insensitive matching makes "form" and "FORM" both give the Form parser; a
        /// null name matches no branch.
        /// </summary>
        public static ParseScoringRuleBase GetParserByType(string wepType)
        {
            if ("TableSchema".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfTableSchema();
            }
            else if ("SqlQry".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfSqlQry();
            }
            else if ("Query".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfQuery();
            }
            else if ("Report".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfReport();
            }
            else if ("Form".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfForm();
            }
            else if ("Relation".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfRelation();
            }
            else if ("Control".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfControl();
            }
            else if ("Text".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfText();
            }
            else if ("Macro".Equals(wepType, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ParseScoringRuleOfMacro();
            }
            // Unknown or null names return null, so callers must check the result before using it.
            // A fresh parser is created on every call, so no instance is shared.
            return null;
        }

    }
}
